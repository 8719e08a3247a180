// Stand-in for the EVP vehicle-physics asset, which is not here. It holds the inputs that
// GameControl sets and, each frame, moves its object and Rigidbody by a simple rule. No physics model.
using System;
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		public float forwardInput, reverseInput, handbrakeInput, steerInput;
		float speed, heading;

		/// <summary>
		/// Forward and reverse speed the bus up by 5 m/s each second, the handbrake slows it by
		/// 10 m/s each second to rest, and steering turns it 40 degrees a second while it moves.
		/// </summary>
		void Update ()
		{
			float dt = Time.deltaTime;
			speed += (forwardInput - reverseInput) * 5 * dt;
			if (handbrakeInput > 0)
			{
				speed -= Math.Sign (speed) * Math.Min (Math.Abs (speed), 10 * dt);
			}
			heading += steerInput * 40 * dt * Math.Sign (speed);
			transform.rotation = Quaternion.Euler (0, heading, 0);
			var body = GetComponent<Rigidbody> ();
			body.velocity = transform.rotation * Vector3.forward * speed;
			transform.position = transform.position + body.velocity * dt;
		}
	}
}
