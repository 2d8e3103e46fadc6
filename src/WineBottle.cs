/*
 * A breakable bottle. While the player's centre is within 30 units, it draws an exclamation mark
 * and activates on a press of E. Activation after more than 10 updates plays an impact sound,
 * leaves a Cloud, removes the bottle and, in a WineRoom, marks that room entered. Earlier
 * activations only run the base call.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class WineBottle : GameObject
    {
        public int liveTimer = 0;//so that it dosen't get instantly destroyed
        public WineBottle(Vector2 pos)
            : base(pos)
        {
        }

        public override void activate()
        {
            // Activation needs more than 10 updates of life, so a bottle cannot be broken in its
            // first 10 updates.
            if(liveTimer > 10)
            {
                Sound.playSound(Main.wallImpactSfx, 50);
                Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
                Main.internalGame.currentLevel.gameObjects.Remove(this);

                if(Main.internalGame.currentLevel is WineRoom)
                {
                    (Main.internalGame.currentLevel as WineRoom).entered = true;
                }
            }

            base.activate();
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.wineBottle, position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, this.layer);
            base.draw();
        }

        public override void update()
        {
            liveTimer++;//increase liveTimer

            // The depth uses the bottle's y plus the ammo box sprite's height, over the level
            // height, minus 0.01. For a bottle near halfway down it is about 0.49.
            layer = 1 - ((position.Y + Main.ammoBox.Height) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)) - 0.01f;
            
            if(Vector2.Distance(position, Main.internalGame.player.ActorCenter) < 30)
            {
                // The hint is drawn from update rather than draw, centred 5 units in from the
                // bottle's left edge and sitting just above it.
                Main.spriteBatch.Draw(Main.exclamation, position + new Vector2(5 - (Main.exclamation.Width / 2), -Main.exclamation.Height), Color.White);

                if (Main.ks.IsKeyDown(Keys.E) == true && Main.oks.IsKeyUp(Keys.E) == true)
                {
                    this.activate();
                }
            }

            base.update();
        }
    }
}
