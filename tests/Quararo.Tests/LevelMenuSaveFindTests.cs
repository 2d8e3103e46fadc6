/*
 * Checks level content in two places: the connoisseur's lines in world 4's wine room close one per
 * Enter press, and spikes placed beside the map border stop at that edge. DialogueFrame runs the
 * dialogue box's own update after each frame, so boxes advance as they do in the real draw loop.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Quararo.Tests
{
    [Collection("Game")]
    public class LevelMenuSaveFindTests
    {
        [Fact]
        public void TheConnoisseursLinesCloseOnePerEnterPressEvenWithEnterHeldIntoTheNextFrame()
        {
            Main.internalGame = new InternalGame(new Bandit());
            Main.internalGame.worldIndex = 4;
            Main.gameState = new InternalLoadScreen();
            Drive.Until<InternalGame>(500);
            WineRoom room = Assert.IsType<WineRoom>(Main.internalGame.currentLevel);
            // Marking the room entered starts the connoisseur talking without breaking the bottle.
            room.entered = true;  // as breaking the bottle does
            for (int i = 0; i < 2000 && Main.internalGame.activeDialogueBox == null; i++)
                Drive.DialogueFrame();
            DialogueBox first = Main.internalGame.activeDialogueBox;
            Assert.StartsWith("Alas", first.message);
            // Waits until the box has written its whole message, currentIndex reaching
            // messageLength, so Enter meets a fully shown line.
            for (int i = 0; i < 1000 && first.currentIndex < first.messageLength; i++)
                Drive.DialogueFrame();

            Drive.DialogueFrame(Keys.Enter);  // closes the first line
            // Enter is held over three frames; only the first down frame is a press, so just one
            // line closes and the second takes its place.
            Drive.DialogueFrame(Keys.Enter);  // still down
            Drive.DialogueFrame(Keys.Enter);
            DialogueBox second = Main.internalGame.activeDialogueBox;
            Assert.NotNull(second);
            Assert.Equal("Why do you hesitate? Give me the bottle!", second.message);

            for (int i = 0; i < 1000 && second.currentIndex < second.messageLength; i++)
                Drive.DialogueFrame();
            Drive.DialogueFrame(Keys.Enter);
            Drive.DialogueFrame();
            Drive.DialogueFrame();
            // Closing the last line leaves no box and marks the game complete.
            Assert.Null(Main.internalGame.activeDialogueBox);
            Assert.True(Info.gameComplete);
        }

        [Fact]
        public void SpikesAtAnOpenSpotByTheMapsEdgeStopAtTheEdge()
        {
            Level level = new Level(2, 1);
            // Tiles 46 to 48 on both axes become Ground, a 3 by 3 room against the border wall.
            for (int x = 46; x < 49; x++)
                for (int y = 46; y < 49; y++)
                    level.tiles[x, y] = new Ground();  // a room dug up to the border wall
            // Asks for 4 by 4 spikes at the room's centre tile, (47, 47); only 4 traps result, so
            // the placement ends at the edge.
            level.addSpikes(4, 4, new Vector2(47 * Info.tileSize, 47 * Info.tileSize));
            Assert.Equal(4, level.gameObjects.OfType<SpikeTrap>().Count());
        }
    }
}
