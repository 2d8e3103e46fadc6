/*
 * A level exit that shows an advance prompt while the player stands within 30 pixels of its center
 * and ends the level when Enter is down. Ending the level clears the player's burning, poison and
 * tint, advances the level and world counters, records end-of-level score flags, and hands control
 * to the points screen. update also recomputes the draw layer from the bottom of the exit sprite.
 */
namespace Quararo
{
    public class Exit : GameObject
    {
        public Exit (Microsoft.Xna.Framework.Vector2 pos)
            : base(pos)
        {
            centerPos = pos + new Microsoft.Xna.Framework.Vector2(Main.exit.Width / 2, Main.exit.Height / 2);
        }
        public override void activate()
        {
            Main.internalGame.player.fireStack = 0;
            Main.internalGame.player.poisonStack = 0;
            Camera2D.cameraPos = Microsoft.Xna.Framework.Vector2.Zero;
            Main.internalGame.player.color = Microsoft.Xna.Framework.Color.White;
            Main.internalGame.levelIndex += 1;
            Main.internalGame.player.liveTimer = 0;
            // Worlds up to 2 have four levels and later worlds have five. Leaving world 2 level 4
            // makes levelIndex 5, which exceeds 4, so play moves to world 3 level 1.
            if (Main.internalGame.worldIndex <= 2)
            {
                if (Main.internalGame.levelIndex > 4)
                {
                    Main.internalGame.worldIndex += 1;
                    Main.internalGame.levelIndex = 1;
                }
            }
            else
            {
                if (Main.internalGame.levelIndex > 5)
                {
                    Main.internalGame.worldIndex += 1;
                    Main.internalGame.levelIndex = 1;
                }
            }
            Main.internalGame.activeDialogueBox = null;
            // Only exactly 1 health earns this flag; 1.5 health, for example, does not.
            if (Main.internalGame.currentLevel.player.health == 1f)
            {
                Main.internalGame.currentLevel.pointHolder.skinOfYourTeeth = true;
            }
            if (Main.internalGame.currentLevel.perfectAccuracy)
            {
                Main.internalGame.currentLevel.pointHolder.sharpAim = true;
            }
            if (Main.internalGame.currentLevel.timeBonus > 0)
            {
                Main.internalGame.currentLevel.pointHolder.timeBonus = Main.internalGame.currentLevel.timeBonus;
            }
            // Cleared so the load screen treats the next stage as not yet generated.
            InternalLoadScreen.generated = false;
            Main.gameState = new PointMenu(Main.internalGame.currentLevel.pointHolder);
            // Checked after the rollover above, so the menu replaces the points screen only if the
            // world index is still -2 at this point.
            if (Main.internalGame.worldIndex == -2)
            {
                // beat game
                Main.gameState = new MenuState();
            }
            base.activate();
        }
        public override void draw()
        {
            Main.spriteBatch.Draw(Main.exit, position, null, Microsoft.Xna.Framework.Color.White, 0, Microsoft.Xna.Framework.Vector2.Zero, 1, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, layer);
            base.draw();
        }
        public override void update()
        {
            // The prompt is drawn from update, so it relies on the sprite batch being open while
            // objects update.
            if (Microsoft.Xna.Framework.Vector2.Distance(Main.internalGame.player.ActorCenter, position + new Microsoft.Xna.Framework.Vector2(Main.exit.Width / 2, Main.exit.Height / 2)) < 30f)
            {
                Main.spriteBatch.DrawString(Main.smallFont, "Press Enter to Advance!", position - new Microsoft.Xna.Framework.Vector2(Main.smallFont.MeasureString("Press Enter to Advance!").X / 2 - Main.exit.Width / 2, 10), Microsoft.Xna.Framework.Color.YellowGreen);
                // The key is checked as held, not newly pressed, so activate runs on any frame
                // Enter is down while the player is in range.
                if (Main.ks.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Enter))
                {
                    activate();
                }
            }
            layer = 1f - (position.Y + Main.exit.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize) - 0.01f;

            base.update();
        }
    }
}
