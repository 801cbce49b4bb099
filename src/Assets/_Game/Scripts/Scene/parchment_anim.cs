using UnityEngine;

/// <summary>
/// The story page's text scroll: the "test_parchment" clip opens it (and, played backwards by the
/// page, closes it). Its TextMesh holds the page text; while showWordHilight, the child "Hilight"
/// shows the word being read: WordIndex (0 = first word), set by the page from its text clip.
/// </summary>
public class parchment_anim : MonoBehaviour
{
	public float WordIndex;
	public bool showWordHilight = true;

	private string[] words;
	private TextMesh hilight;

	void Start ()
	{
		words = GetComponent<TextMesh>().text.Split(new char[] {' ', '\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		hilight = transform.Find("Hilight").GetComponent<TextMesh>();
		animation.Play("test_parchment");
	}

	void Update ()
	{
		int i = (int)WordIndex;
		string word = (showWordHilight && Toolbox.Instance.voiceOn && i >= 0 && i < words.Length) ? words[i] : "";
		if (hilight.text != word)
		{
			hilight.text = word;
		}
	}
}
