using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Quasatix.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quasatix.Tests
{
	/// <summary>
	/// Tests in this assembly run one at a time, as the attribute above sets, because they open
	/// real windows and share RegistrationManager.Instance.
	/// </summary>
	public class FormsTests
	{
		/// <summary>
		/// Only the form's top-level controls are searched. A form whose picture sits inside a
		/// container gives null and fails the check.
		/// </summary>
		private static Image PictureOf(Form form)
		{
			foreach (Control control in form.Controls)
			{
				PictureBox picture = control as PictureBox;
				if (picture != null)
				{
					return picture.Image;
				}
			}
			return null;
		}

		[Fact]
		public void EveryScreenOpensWithItsResources()
		{
			using (MainForm main = new MainForm())
			{
				Assert.NotNull(main.Icon);
			}

			// HelpForm5 is in both lists because it carries a picture and a text.
			Form[] withPicture = { new RegistrationForm(), new SplashForm(), new AboutForm(), new HelpForm2(), new HelpForm4(), new HelpForm5() };
			foreach (Form form in withPicture)
			{
				// Show raises Load, so anything a form sets up there is in place before the check.
				form.Show();
				Assert.NotNull(PictureOf(form));
				form.Close();
			}

			Form[] withText = { new HelpForm1(), new HelpForm3(), new HelpForm5() };
			foreach (Form form in withText)
			{
				form.Show();
				// HelpForm5 keeps its text in its second control; the other help forms keep it in
				// their first.
				Assert.NotEmpty(form.Controls[form is HelpForm5 ? 1 : 0].Text);
				form.Close();
			}

			Form[] plain = { new ConfigForm(new Configuration()), new OptionsForm(new Configuration()), new GameOverForm(), new HelpForm6() };
			foreach (Form form in plain)
			{
				form.Show();
				Assert.True(form.Visible);
				form.Close();
			}
		}

		[Fact]
		public void UnregisteredCopyRefusesWrongCodeAndOffersOnlySmallTwoSeatGames()
		{
			// A wrong code must neither register the copy nor write quasatix.txt. The singleton is
			// shared, so no test here may register it.
			Assert.False(RegistrationManager.Instance.CodeSubmitted("wrong"));
			Assert.False(RegistrationManager.Instance.IsRegistered);
			Assert.False(File.Exists("quasatix.txt"));

			using (ConfigForm config = new ConfigForm(new Configuration()))
			{
				config.Show();
				// Controls are found by position, so reordering the form's controls breaks these
				// casts.
				ComboBox sizes = (ComboBox)config.Controls[1];
				Assert.Equal(new[] { "3 x 3", "4 x 4" }, new[] { (string)sizes.Items[0], (string)sizes.Items[1] });
				Assert.Equal(2, sizes.Items.Count);
				Assert.Equal(4, config.BoardSize);
				Assert.Equal(2, config.Players.Count);
				Assert.Equal(2, config.PlayerCount);
				config.Close();
			}

			// No configuration, or one without seats, shows the defaults of a new one.
			Configuration noSeats = new Configuration();
			noSeats.Players = new List<EPlayerType>();
			foreach (Configuration given in new[] { null, noSeats })
			{
				using (ConfigForm config = new ConfigForm(given))
				{
					Assert.Equal(4, config.BoardSize);
					Assert.Equal(new List<EPlayerType> { EPlayerType.Human, EPlayerType.AI }, config.Players);
				}
			}
		}

		[Fact]
		public void MenusAndTapsBeforeTheFirstGameDoNothing()
		{
			using (MainForm main = new MainForm())
			{
				// Before any game exists, these items and a tap on the form must return without
				// throwing.
				Menu.MenuItemCollection menu = main.Menu.MenuItems[1].MenuItems;
				foreach (MenuItem item in new[] { main.Menu.MenuItems[0], menu[1], menu[2], menu[4] })
				{
					item.PerformClick();
				}
				// OnClick is protected, so it is invoked through reflection to stand in for a tap.
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { EventArgs.Empty });
			}
		}
	}
}
