// An instruction: its text (Resources/Strings.txt) and the line read aloud.
[System.Serializable]
public class InstructionSet
{
	public StringIDs stringID;
	public SoundIDs soundID;
}
