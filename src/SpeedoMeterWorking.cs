/*
 * Converts this object's Rigidbody speed from metres per second to km/h by multiplying by 3.6, and
 * shows it as truncated text and as a needle turned minus one degree per km/h; 20 m/s shows 72
 * with the needle at -72 degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedoMeterWorking : MonoBehaviour {

    public Image needleSprite;
    float kph;
    public Text sppedText;
    int speed;
    void Start ()
    {
	
    }

    void Update ()
    {
	
		kph = this.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		needleSprite.rectTransform.localRotation = Quaternion.Euler (0, 0, -kph);
		speed = (int)kph;
		sppedText.text = speed.ToString ();
    }
}
