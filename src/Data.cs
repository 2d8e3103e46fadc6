/*
 * Saves and restores lasting progress as a plain text file under an nbr folder in the user's
 * application-data directory, with one value on each line. saveGameData and loadGameData must keep
 * the same line order, because a value is known only by its index; the trailing index comments
 * record that order. Both methods swallow every exception. If a load fails partway, the values
 * already assigned stay, and the rest keep their old values. The two helpers stand apart from the
 * save format.
 */
using System;
using System.IO;
using System.Collections.Generic;
namespace Quararo
{
	public class Data
	{
		/// <summary>
		/// Joins the numbers with no separator, so [1, 0, 1] becomes "101".
		/// </summary>
		public static string listToString(List<int> list){
			string result ="";
			foreach (var i in list) {
				result += i;
			}
			return result;
		}

		/// <summary>
		/// Any character other than '1', including '0', gives false.
		/// </summary>
		public static bool charToBool(char c){
			return c=='1';
		}

		public static void saveGameData(){
			try{
				string filepath = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData)+"/nbr";
				if (!Directory.Exists (filepath)) {
					Directory.CreateDirectory(filepath);
				}
				var a = new List<string>();
				// Money is written halved, and loadGameData doubles it when reading it back.
				a.Add (Convert.ToString(Info.totalMoney/2));//0				
				a.Add (Convert.ToString(Characters.streakerUnlocked));//1
				a.Add (Convert.ToString(Characters.cosmonautUnlocked));//2
				a.Add (Convert.ToString(Characters.customCharUnlocked));//3
				a.Add (Convert.ToString(Characters.customCharIdleFileLocation));//4
				a.Add (Convert.ToString(Characters.customCharMoveFileLocation));//5
				a.Add (Convert.ToString(CustomCharacter.customIdleComplete));//6
				a.Add (Convert.ToString(CustomCharacter.customMoveComplete));//7
				a.Add (Convert.ToString(CustomCharacter.name));//8
				a.Add (Convert.ToString(Challenges.perfectAccuracyGoal));//9
				a.Add (Convert.ToString(Challenges.noLightsUsed));//10
				a.Add (Convert.ToString(Info.highscore));//11
				a.Add (Convert.ToString(Info.tutorialComplete));//12
				a.Add (Convert.ToString(Characters.ninjaUnlocked));//13
				a.Add (Convert.ToString(Characters.diverUnlocked));//14
				a.Add (Convert.ToString(Characters.bearUnlocked));//15
				a.Add (Convert.ToString(Characters.inventorUnlocked));//16
				// Index 17 repeats the tutorial flag from index 12. Both lines must stay so that
				// every later index stays aligned, and on load the value at 17 is the one that
				// wins.
				a.Add (Convert.ToString(Info.tutorialComplete));//17
				a.Add (Convert.ToString(Info.gameComplete));//18
				a.Add (Convert.ToString(Info.winesCollected));//19
				a.Add (Convert.ToString(Info.ownsLantern));//20
				a.Add (Convert.ToString(Characters.shadowPersonUnlocked));//21
				// This flag is written inverted and inverted again on load at index 22, so the
				// file holds true while the challenge is not yet completed.
				a.Add (Convert.ToString(!Info.triChallengeCompleted));//22
				a.Add (Convert.ToString(Characters.reaperUnlocked));//23


				// WriteAllLines replaces the whole file on each save, so removing a line shifts
				// every index after it.
				System.IO.File.WriteAllLines (filepath+"/data.nbr",a);
			}catch(Exception){

			}
		}
		/// <summary>
		/// Reads by fixed index, so a file with fewer than 24 lines throws when it reaches the
		/// first missing index. The catch then ends the load, and the assignments made before it
		/// are kept.
		/// </summary>
		public static void loadGameData(){
			try{
				string filepath = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData)+"/nbr";
				string[] a = System.IO.File.ReadAllLines (filepath+"/data.nbr");
				Info.totalMoney = Convert.ToInt32 (a[0])*2;				
				Characters.streakerUnlocked = Convert.ToBoolean (a[1]);
				Characters.cosmonautUnlocked = Convert.ToBoolean (a[2]);
				Characters.customCharUnlocked = Convert.ToBoolean (a[3]);
				Characters.customCharIdleFileLocation = Convert.ToString (a[4]);
				Characters.customCharMoveFileLocation = Convert.ToString (a[5]);
				CustomCharacter.customIdleComplete = Convert.ToBoolean (a[6]);
				CustomCharacter.customMoveComplete = Convert.ToBoolean (a[7]);
				CustomCharacter.name = Convert.ToString (a[8]);
				Challenges.perfectAccuracyGoal = Convert.ToBoolean(a[9]);
				Challenges.noLightsUsed = Convert.ToBoolean(a[10]);
				Info.highscore = Convert.ToInt32(a[11]);
				Info.tutorialComplete = Convert.ToBoolean(a[12]);
				Characters.ninjaUnlocked = Convert.ToBoolean (a[13]);
				Characters.diverUnlocked = Convert.ToBoolean (a[14]);
				Characters.bearUnlocked = Convert.ToBoolean (a[15]);
				Characters.inventorUnlocked = Convert.ToBoolean (a[16]);
				Info.tutorialComplete = Convert.ToBoolean (a[17]);
				Info.gameComplete = Convert.ToBoolean (a[18]);
				Info.winesCollected = Convert.ToInt32 (a[19]);
				Info.ownsLantern = Convert.ToBoolean (a[20]);
				Characters.shadowPersonUnlocked = Convert.ToBoolean (a[21]);
				Info.triChallengeCompleted = !Convert.ToBoolean (a[22]);
				Characters.reaperUnlocked = Convert.ToBoolean (a[23]);
			}catch(Exception){

			}
		}
	}
}
