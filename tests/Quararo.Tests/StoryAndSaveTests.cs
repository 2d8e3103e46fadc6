/*
 * Covers the tutorial guide's steps and the wine-room ending, which unlocks the shadow character
 * and leads to the credits. It also covers writing and reading the save file. The guide's class is
 * reached by name and reflection through StepOf. The save tests set the static unlock, score and
 * completion fields, then write, delete or hand-write data.nbr under the fixture's config
 * directory before calling Data.loadGameData.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class StoryAndSaveTests
    {
        /// <summary>
        /// The save path lies under the fixture's ConfigDir, so the tests never touch a real
        /// player's save.
        /// </summary>
        private static string SaveFile => Path.Combine(GameFixture.ConfigDir, "nbr", "data.nbr");

        /// <summary>The guide's class is internal to the game: its step is read by name.</summary>
        private static int StepOf(Actor guide)
        {
            // GetField with only a name finds public fields only. The boxed value is unboxed to
            // int.
            return (int)guide.GetType().GetField("messagesIndex").GetValue(guide);
        }

        [Fact]
        public void TutorialGuideMovesOnAsEachTaskIsDoneAndItsLastStepCompletesTheTutorial()
        {
            Info.tutorialComplete = false;
            // Starts the tutorial and waits at most 500 frames for the game to run.
            MenuState.startTutorial();
            Drive.Until<InternalGame>(500);
            Player player = Main.internalGame.player;
            Actor guide = Main.internalGame.currentLevel.actors.Single(a => a.GetType().Name == "TutorialGiver");
            for (int i = 0; i < 200; i++)
                Drive.Frame();  // the guide speaks after 190 ticks
            // Enter moves the guide's lines along until step 7, with at most 10 presses.
            for (int i = 0; i < 10 && StepOf(guide) < 7; i++)
                Drive.Press(Keys.Enter);
            // Enter at step 7 repeats the instruction, so the step does not move until the task is
            // done.
            Drive.Press(Keys.Enter);
            Assert.Equal(7, StepOf(guide));  // not moved yet: the instruction again

            // Walks right until the player is at least 150 pixels from the guide, for at most 200
            // frames.
            for (int i = 0; i < 200 && Vector2.Distance(player.position, guide.position) < 150; i++)
                Drive.Frame(Keys.D);
            Drive.Press(Keys.Enter);
            Assert.Equal(7, StepOf(guide));
            Assert.Equal("Come closer if you want to speak me", Main.internalGame.activeDialogueBox.message);
            // Walks back left until the player is within 40 pixels. Enter then moves the guide to
            // step 9 and gives one light.
            for (int i = 0; i < 200 && Vector2.Distance(player.position, guide.position) > 40; i++)
                Drive.Frame(Keys.A);
            Drive.Press(Keys.Enter);
            Assert.Equal(9, StepOf(guide));
            Assert.Equal(1, player.lightsLeft);

            // At step 9, Enter does nothing until a light is placed; after that, it moves the
            // guide to step 10.
            Drive.Press(Keys.Enter);
            Assert.Equal(9, StepOf(guide));  // no light placed yet
            Drive.Press(Keys.Space);
            Drive.Press(Keys.Enter);
            Assert.Equal(10, StepOf(guide));

            guide.GetType().GetField("messagesIndex").SetValue(guide, 23);  // the remaining tasks done
            // From step 23, one Enter completes the tutorial and returns to the menu.
            Drive.Press(Keys.Enter);
            Assert.True(Info.tutorialComplete);
            Assert.IsType<MenuState>(Main.gameState);
        }

        [Fact]
        public void BreakingTheBottleInTheWineRoomUnlocksTheShadowCompletesTheGameAndLeadsToTheCredits()
        {
            // Both flags are reset first, so the asserts below can only pass if this run sets
            // them.
            Characters.shadowPersonUnlocked = false;
            Info.gameComplete = false;
            Main.internalGame = new InternalGame(new Bandit());
            Main.internalGame.worldIndex = 4;  // as the last exit of world 3 leaves it
            // A load screen started from world 4 builds the WineRoom and no ordinary level.
            Main.gameState = new InternalLoadScreen();
            Drive.Until<InternalGame>(500);
            WineRoom room = Assert.IsType<WineRoom>(Main.internalGame.currentLevel);
            Player player = Main.internalGame.player;
            ItemBox chest = room.gameObjects.OfType<ItemBox>().Single();
            // Walks up to within 20 pixels of the chest, for at most 400 frames.
            for (int i = 0; i < 400 && Vector2.Distance(player.ActorCenterBottom, chest.center) >= 20; i++)
                Drive.Frame(Keys.W);
            // E, twelve drawn frames, then E again. After this the room counts as entered and no
            // WineBottle is left.
            Drive.DrawnFrame(Keys.E);
            for (int i = 0; i < 12; i++)
                Drive.DrawnFrame();
            Drive.DrawnFrame(Keys.E);
            Assert.True(room.entered);
            Assert.Empty(room.gameObjects.OfType<WineBottle>());

            // The Connoisseur walks in; Enter presses close his lines.
            for (int i = 0; i < 2000 && (room.diagIndex < 2 || Main.internalGame.activeDialogueBox != null); i++)
            {
                // A frame with Enter and a frame without it, so each Enter is a new press. The
                // loop ends once diagIndex reaches 2 and no dialogue box is open.
                Drive.DialogueFrame(Keys.Enter);
                Drive.DialogueFrame();
            }
            Assert.True(Characters.shadowPersonUnlocked);
            Assert.True(Info.gameComplete);

            Exit exit = room.gameObjects.OfType<Exit>().Single();
            // Walks to within 25 pixels of the exit. From there, Enter opens the score screen and
            // then the overview scene, and Enter again opens the credits.
            for (int i = 0; i < 400 && Vector2.Distance(player.ActorCenter, exit.centerPos) >= 25; i++)
                Drive.Frame(Keys.W);
            Drive.DrawnFrame(Keys.Enter);
            Assert.IsType<PointMenu>(Main.gameState);
            Drive.Press(Keys.Enter);
            Drive.Until<DeathOverviewScene>(600);
            Drive.DrawnFrame(Keys.Enter);
            Assert.IsType<Credits>(Main.gameState);
            // LeftAlt and D together move from the credits to the attributions.
            Drive.Press(Keys.LeftAlt, Keys.D);
            Assert.IsType<Attributions>(Main.gameState);
        }

        [Fact]
        public void QuittingWritesTheSaveAndANewStartReadsItBack()
        {
            // Every saved field gets a value different from the reset values below, so each
            // read-back shows that the field was saved.
            Info.totalMoney = 2468;
            Characters.streakerUnlocked = true;
            Characters.customCharUnlocked = true;
            Characters.customCharIdleFileLocation = "/strips/idle.png";
            Characters.customCharMoveFileLocation = "/strips/move.png";
            CustomCharacter.name = "Bob";
            Info.highscore = 31337;
            Info.tutorialComplete = Info.gameComplete = Info.triChallengeCompleted = true;
            Characters.shadowPersonUnlocked = true;
            Data.saveGameData();  // Main.UnloadContent, on quitting
            Assert.True(File.Exists(SaveFile));

            // A new start: the values a fresh process has, then Main.LoadContent's read.
            Info.totalMoney = Info.highscore = 0;
            // These are set back to the values a fresh process has before loadGameData reads the
            // file.
            Characters.streakerUnlocked = Characters.customCharUnlocked = Characters.shadowPersonUnlocked = false;
            Characters.customCharIdleFileLocation = Characters.customCharMoveFileLocation = CustomCharacter.name = "";
            Characters.customCharSetup = false;
            Info.tutorialComplete = Info.gameComplete = Info.triChallengeCompleted = false;
            Data.loadGameData();
            Assert.Equal(2468, Info.totalMoney);
            Assert.True(Characters.streakerUnlocked && Characters.customCharUnlocked && Characters.shadowPersonUnlocked);
            Assert.Equal("/strips/idle.png", Characters.customCharIdleFileLocation);
            Assert.Equal("/strips/move.png", Characters.customCharMoveFileLocation);
            Assert.Equal("Bob", CustomCharacter.name);
            Assert.Equal(31337, Info.highscore);
            Assert.True(Info.tutorialComplete && Info.gameComplete && Info.triChallengeCompleted);
        }

        [Fact]
        public void AFirstRunWithoutASaveAndAnOlderShorterSaveLoadWhatThereIs()
        {
            // With no save file, loading leaves the values as they are: totalMoney keeps 10.
            if (File.Exists(SaveFile))
                File.Delete(SaveFile);
            Info.totalMoney = 10;
            Data.loadGameData();
            Assert.Equal(10, Info.totalMoney);

            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            // A file of only two lines sets the first two saved values. The rest keep their
            // values, as highscore staying at 5 shows.
            File.WriteAllLines(SaveFile, new[] { "50", "True" });
            Characters.streakerUnlocked = false;
            Info.highscore = 5;
            Data.loadGameData();
            Assert.Equal(100, Info.totalMoney);
            Assert.True(Characters.streakerUnlocked);
            Assert.Equal(5, Info.highscore);
        }
    }
}
