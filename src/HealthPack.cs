/*
 * Implements a timed health pickup. When the player's centre comes within 10 px, it restores one
 * health point, flags the level's pointHolder.healthPack and removes itself. It counts frames in
 * life: after 200 it starts blinking, and after 400 it disappears if still uncollected.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class HealthPack : GameObject
    {
        public int life;
        public bool blink;

        public HealthPack(Vector2 pos) : base (pos)
        {
            // Moves position up and left by half the texture size. The sprite is drawn from its
            // top-left corner, so this centres it on where position began.
            this.position = position - new Vector2(Main.healthPack.Width / 2, Main.healthPack.Height / 2);
        }

        public override void activate()
        {
            // Adds exactly one point to the player's health.
            Main.internalGame.player.health++;
            Main.internalGame.currentLevel.pointHolder.healthPack = true;
            Main.internalGame.currentLevel.animinis.Add(new Riser(position,"1",0.2f,Color.Green));
            Main.internalGame.currentLevel.animinis.Add(new Cloud(position));
            Sound.playSound(Main.wallImpactSfx, 10);
            Main.internalGame.currentLevel.gameObjects.Remove(this);
 	        base.activate();
        }

        public override void draw()
        {
            float alpha = 1;
            if ((Main.internalGame.currentLevel.getTileAt(this.position.X,this.position.Y + Info.tileSize) is Wall) && ((Wall)Main.internalGame.currentLevel.getTileAt(this.position.X,this.position.Y + Info.tileSize)).extended)
                alpha = 0.3f;     
            // While blinking, the pack is drawn only on frames where life % 3 is not 0, which is
            // two frames out of three. The wall fade is not applied in this mode.
            if (blink && life % 3 != 0)
            {
                Main.spriteBatch.Draw
                    (Main.healthPack, this.position,
                    null, Color.White, 0f, //rotation of sprite
                    Vector2.Zero, 1.0f,
                    SpriteEffects.None, 0f);
            }
            if (blink == false)
            {
                Main.spriteBatch.Draw
                (Main.healthPack, this.position,
                null, Color.White * alpha, 0f, //rotation of sprite
                Vector2.Zero, 1.0f,
                SpriteEffects.None, 0f);
            }
 	        base.draw();
        }

        public override void update()
        {
            life++;
            // The layer comes from the sprite's bottom row relative to the level height in pixels,
            // so lower packs get smaller layers. For example, a level 50 tiles tall (1250 px) with
            // the bottom at 625 gives 1 - 0.5 - 0.01 = 0.49.
            this.layer = 1.0f - ((this.position.Y + Main.healthPack.Height - 1) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize)) - 0.01f;
            
            // The pack's centre is computed from the ammoBox texture's dimensions.
            if (Vector2.Distance(new Vector2(this.position.X + Main.ammoBox.Width/2, this.position.Y + Main.ammoBox.Height/2),Main.internalGame.player.ActorCenter) < 10)
            {
                activate();
            }
            if (life > 200)
            {
                blink = true;
            }
            // Removal happens at 401 frames. A pack that was already collected removed itself in
            // activate.
            if (life > 400)
            {
                Main.internalGame.currentLevel.gameObjects.Remove(this);
            }


            base.update();
        }
    }
}
