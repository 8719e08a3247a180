/*
 * Types a string into a Text one character per textSpeed seconds. A coroutine starts a new copy of
 * itself after each character and stops once count reaches the string's length.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class TextTyping : MonoBehaviour {
    public Text text;
    /// <summary>
    /// Not reset between calls, and text is appended rather than cleared, so a later StartTyping
    /// continues from the old index.
    /// </summary>
    int count;
    char[] line;
    public float textSpeed;
    string w = "this is test script.sjkhskjdgajksgdakjgdajkgdjkagdkjagdkagdkjjgakjgkaj";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartTyping(string s)
    {
       line =  s.ToCharArray();
        StartCoroutine(startType(line));
    }

    IEnumerator startType(char[] s)
    {
        yield return new WaitForSeconds(textSpeed);
        if(count<s.Length)
        {
            text.text += s[count].ToString();
            count++;
            StartCoroutine(startType(s));
        }
        else
        {
            StopAllCoroutines();
        }
      
    }
}
