/*
 * Registers the scenes with Host, loads the root scene by its build index and runs one frame, then
 * reads standard input one line at a time and passes each line to Execute. Reading stops at the
 * end of input or when Execute returns false on quit. Execute splits a line on spaces and maps its
 * first word to a Host call or a console command. An unknown word or a malformed argument ends in
 * the usage text being printed.
 */
using System;
using System.Globalization;
using System.Linq;
using Assets.ScriptsCore.Console.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Game.Player
{
	/// <summary>
	/// The host's part: registers the scenes, loads build index 0 and runs typed commands.
	/// </summary>
	public static class Program
	{
		private const string Usage = "Commands: frames N | seconds S | key NAME | down NAME | up NAME | mouse X Y | scroll DY | click NAME | console TEXT | scene NAME | show | quit";

		public static void Main()
		{
			Scenes.Register();
			SceneManager.LoadScene(ScriptsCore.Constants.Scenes.Root);
			Host.Frame();

			string line;
			while ((line = System.Console.ReadLine()) != null && Execute(line))
			{
			}
		}

		/// <summary>
		/// Runs one command line; false on quit.
		/// </summary>
		public static bool Execute(string line)
		{
			var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with '#' are skipped, so a command script can carry
			// its own comments.
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				return true;
			}

			// The words after the first, rejoined with single spaces, so "click Start   Button"
			// gives "Start Button".
			var rest = string.Join(" ", words.Skip(1));
			try
			{
				switch (words[0])
				{
					case "frames":
						Host.Frames(int.Parse(words[1], CultureInfo.InvariantCulture));
						return true;
					case "seconds":
						// Sixty frames per second, rounded: "seconds 0.5" gives 30 frames.
						Host.Frames((int) Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
						return true;
					case "key":
						// A full press: held for one frame, then released for one. Down and up
						// only change the key state and run no frame.
						Host.Key(Key(words[1]), true);
						Host.Frame();
						Host.Key(Key(words[1]), false);
						Host.Frame();
						return true;
					case "down":
						Host.Key(Key(words[1]), true);
						return true;
					case "up":
						Host.Key(Key(words[1]), false);
						return true;
					case "mouse":
						Host.MoveMouse(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
						return true;
					case "scroll":
						Host.Scroll(float.Parse(words[1], CultureInfo.InvariantCulture));
						return true;
					case "click":
						Host.Click(rest);
						return true;
					case "console":
						// A missing word throws IndexOutOfRangeException, which the outer handler
						// reports as a bad command.
						var command = words[1];
						try
						{
							System.Console.WriteLine(ConsoleCommandsDatabase.ExecuteCommand(command, words.Skip(2).ToArray()));
						}
						catch (Exception e)
						{
							// As the engine does with a script's exception: logged, and the next command is read.
							Debug.LogException(e);
						}

						return true;
					case "scene":
						SceneManager.LoadScene(rest);
						Host.Frame();
						return true;
					case "show":
						System.Console.Write(Host.Render());
						return true;
					case "quit":
						return false;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				System.Console.WriteLine("Bad command: " + line);
			}

			// Reached by an unknown first word, which falls out of the switch, and after a bad
			// command; true keeps the input loop reading.
			System.Console.WriteLine(Usage);
			return true;
		}

		private static KeyCode Key(string name)
		{
			// Ignores case, so "space" gives KeyCode.Space; an unknown name throws
			// ArgumentException, which is reported as a bad command.
			return (KeyCode) Enum.Parse(typeof(KeyCode), name, true);
		}
	}
}
