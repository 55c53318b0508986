/*
 * Checks that WindowPositionSetting saves a window's bounds under a key and that Load returns
 * them. A location that lies off every screen comes back as the origin, with the size kept.
 */
namespace BRADERA.DOC.Tests
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using Xunit;

	[Collection("Forms")]
	public class WindowPositionSettingTests
	{
		[Fact]
		public void SavesFormAndLoadsOffScreenAsOrigin()
		{
			using (Form form = new Form())
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Location = new Point(30, 40);
				form.Size = new Size(320, 240);
				WindowPositionSetting.Save(form, "Test");
			}
			Assert.Equal(new Rectangle(30, 40, 320, 240), WindowPositionSetting.Load("Test"));

			WindowPositionSetting.Save(new Point(-5, 10), new Size(300, 200), "Test");
			// A negative x and an x far past any screen both count as off-screen.
			Assert.Equal(new Rectangle(0, 0, 300, 200), WindowPositionSetting.Load("Test"));

			WindowPositionSetting.Save(new Point(100000, 10), new Size(300, 200), "Test");
			Assert.Equal(new Rectangle(0, 0, 300, 200), WindowPositionSetting.Load("Test"));

			// テストのコマンドは高さ600と1200の2画面を作る。高い方の画面の下の位置はそのまま
			WindowPositionSetting.Save(new Point(10, 900), new Size(300, 200), "Test");
			// y 900 lies beyond the 600-high screen but on the 1200-high one, so it is kept.
			Assert.Equal(new Rectangle(10, 900, 300, 200), WindowPositionSetting.Load("Test"));

			// プログラムの横に書いた設定ファイルを消す
			File.Delete(Application.StartupPath + "\\Data\\TestPositonConfig.xml");
		}
	}
}
