/*
 * Shows an instruction string on a label one character at a time, after sliding the panel tagged
 * "InstructionPanel" into view. displayInstruction starts the slide and schedules
 * displayInstructionText one second later, which resets the typing state. Update then adds
 * characters at charsPerSecond until all of mText is shown. didFinishDisplayingInstructions pulses
 * the arrow and schedules clearInstructionPanel three seconds later, which empties the label and
 * slides the panel back. Update and these scheduled methods share the typing state held in mText,
 * mOffset and mNextChar.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a label will make it show up letter by letter, typewriter-style.
/// </summary>

[AddComponentMenu("NGUI/Examples/Typewriter Effect")]
[RequireComponent(typeof(UILabel))]
public class InstructionPanelScript : MonoBehaviour
{
	/// <summary>
	/// Characters per second fade-in speed.
	/// </summary>
	
	public int charsPerSecond = 30;

	/// <summary>
	/// Optional typewriter sound to play when appending characters.
	/// </summary>

	public AudioClip typeSound;

	UILabel mLabel;
	string mText;
	int mOffset = 0;
	float mNextChar = 0f;
	string instructionText;
	bool shouldCallCompleteInstructionMethod = false;
		
	void OnEnable ()
	{
		mLabel = GetComponent<UILabel>();
		mLabel.enabled = false;
		// Clearing the reference makes the next Update fetch the label again, re-enable it and
		// rewrap its current text.
		mLabel = null;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void didFinishDisplayingInstructions() {
		GameObject go = GameObject.FindGameObjectWithTag("InstructionArrow");
		if(go && (go.name == "TutorialArrow(Clone)")) {
			iTween.ScaleBy(go, iTween.Hash("x", 0.5f, "y", 0.5f, "z", 0.5f, "time", 1f, "loopType", "loop"));
		}
		shouldCallCompleteInstructionMethod = false;
		Debug.Log("FinishTypewriter----------->>>>>>>>>>");
		float delayTime = 3.0f;
		Invoke( "clearInstructionPanel", delayTime );
	}

	void Update ()
	{
		if (mLabel == null) 
		{
			mLabel = GetComponent<UILabel>();
			mLabel.enabled = true;
			mLabel.symbolStyle = UIFont.SymbolStyle.None;
			mText = mLabel.font.WrapText(mLabel.text, mLabel.lineWidth / mLabel.cachedTransform.localScale.x, mLabel.maxLineCount, true, UIFont.SymbolStyle.None);
		}

		if (mOffset < mText.Length && mNextChar <= Time.time)
		{
			charsPerSecond = Mathf.Max(1, charsPerSecond);

			// Punctuation pauses longer than other characters
			float delay = 1f / charsPerSecond;

			char c = mText[mOffset];
	        if (c == '.' || c == ',' || c == '!' || c == '?') delay *= 4;

			// The pre-increment moves mOffset past c, so val holds every character up to and
			// including it.
			string val = mText.Substring(0, ++mOffset);
		 
			if (c == '[')
			{
				// A '[' tag is revealed whole in one step, reading at most 20 more characters
				// until a ']' appears.
				for (int i = 0; i < 20 && mOffset < mText.Length; ++i)
				{
					val = mText.Substring(0, ++mOffset);
					int closingBracket = val.IndexOf(']', mOffset - 1);
					if (closingBracket != -1) break;
				}
			}

			// Escape sequence
			else if (c == '\\' && mOffset < mText.Length) val = mText.Substring(0, ++mOffset);

			// Append the visible portion of the text
			mLabel.text = val;
			if (typeSound != null)
				audio.PlayOneShot(typeSound);

			// Set the delay until the next letter
			mNextChar = Time.time + delay;
		}
	}
	
	public void displayInstruction(string newInstruction) {
		iTween.MoveTo(GameObject.FindGameObjectWithTag("InstructionPanel"), iTween.Hash("y",303.0001f, "time",1,"islocal",true));
		Invoke("displayInstructionText", 1);
		instructionText = newInstruction;
	}

	private void displayInstructionText() {
		if(mLabel) {
			Debug.Log("display instructions -=====");
			mOffset = 0;
			mNextChar = 0f;
			mText = instructionText;
			// The finish time is estimated as whole seconds of typing plus 2. With 100 characters
			// at 30 per second, 100 / 30 gives 3, so the callback runs after 5 seconds.
			Invoke("didFinishDisplayingInstructions", instructionText.Length/charsPerSecond + 2);
		}
		
	}
	
	private void clearInstructionPanel() {
		GameObject go = GameObject.FindGameObjectWithTag("InstructionArrow");
		if(go) {
			Destroy(go);
		}
		mOffset = 0;
		mNextChar = 0f;
		mText = string.Empty;
		mLabel.text = string.Empty;
		iTween.MoveTo(GameObject.FindGameObjectWithTag("InstructionPanel"), iTween.Hash("y",433.6059f, "time",1,"islocal",true));
	}

}
