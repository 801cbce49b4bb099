// The screenshot plugin's demo scene (DemoScript): each button saves a PNG, the plugin's event gives its path and
// the demo says it was saved. The files a test writes are deleted.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenshotTests
{
	[Theory]
	[InlineData("Take Screenshot", "screenshot finished saving to ", "Screenshot was successfully saved")]
	[InlineData("Save hood_icon", "hood_icon finished saving to ", "hood_icon was successfully saved")]
	public void AButtonSavesAPngAndTheDemoSaysSo(string button, string saved, string label)
	{
		Host.Start("screenshot_demo");
		Player.ClickGui(button);
		// Two frames pass before the log is read, to give the save and its event time to happen.
		Player.Frame();
		Player.Frame();
		// Exactly one path may be reported, although the line may be logged more than once.
		string path = Player.Lines.Select(l => l.Split(saved)).Where(p => p.Length == 2).Select(p => p[1]).Distinct().Single();
		try
		{
			Assert.True(File.Exists(path));
			// These are the eight bytes of the PNG file signature.
			Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, File.ReadAllBytes(path).Take(8));
			Assert.True(Logged("gui label \"" + label + "\""));
		}
		finally { File.Delete(path); }
	}
}
