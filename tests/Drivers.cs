using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace Tests
{
	/// <summary>What the communication-driver tests share: a driver on the native stand-in, and a user's input on its pages.</summary>
	static class Drivers
	{
		// The base keeps its drivers in a static table, so every test takes a fresh driver id.
		static uint s_id = 1;

		/// <summary>Creates a driver of dp on the stand-in stubs/native/bin/NAME.w32, runs job, releases it.</summary>
		public static void With<T>(T dp, string name, Action<T, uint> job) where T : DriverProperty
		{
			uint id = s_id++;
			string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
			Assert.Equal(0u, dp.CreateDriver(id, Path.Combine(repo, "stubs", "native", "bin", name + "u32.dll")));
			try
			{
				job(dp, id);
			}
			finally
			{
				dp.ReleaseDriver(id);
			}
		}

		public static T Get<T>(Control page, string name) where T : Control
		{
			return (T)page.Controls.Find(name, true)[0];
		}

		/// <summary>Types into the spin box's edit field, as a user does (setting NumericUpDown.Text clamps at once under Mono).</summary>
		public static void Type(NumericUpDown ud, string text)
		{
			ud.Controls.OfType<TextBox>().First().Text = text;
		}

		/// <summary>Runs body, closing every message box it opens; returns their texts.</summary>
		public static List<string> Messages(Action body)
		{
			var seen = new List<string>();
			var timer = new Timer { Interval = 20 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
				{
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
					f.Close();
				}
			};
			timer.Start();
			try
			{
				body();
			}
			finally
			{
				timer.Dispose();
			}
			return seen;
		}
	}
}
