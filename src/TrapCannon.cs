/*
 * A stationary trap that fires a fireball at the player whenever the global timer is a multiple of
 * fireSpeed and the player is within fireRadius, alive and uncloaked while enemies remain. Its
 * faint draw tint turns cyan under those same conditions.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class TrapCannon : GameObject
    {
        public int fireSpeed = 200;
        public int fireRadius = 80;

        public TrapCannon(Vector2 pos) : base(pos)
        {

        }

        public override void activate()
        {
            base.activate();
        }

        public override void draw()
        {
            Main.spriteBatch.Draw(Main.trapCannon, position, null, (Vector2.Distance(position, Main.internalGame.player.position) < fireRadius && Main.internalGame.player.alive && !Main.internalGame.player.cloaked && Main.internalGame.currentLevel.enemiesAlive > 0 ? Color.Cyan : Color.White) * 0.18f, 0, Vector2.Zero, 1, SpriteEffects.None, 0.99f);
            base.draw();
        }
        public override void update()
        {
            // The layer comes from Y + 40 over the level height in world units, so objects lower
            // on screen get smaller values; with a height of 1000 and Y 460, the layer is 0.5.
            layer = 1 - ((position.Y + 40) / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize));

            // With fireSpeed 200, this fires at most once every 200 global ticks, and only on
            // ticks where the timer divides evenly.
            if (Main.timer % fireSpeed == 0 && Vector2.Distance(position, Main.internalGame.player.position) < fireRadius && Main.internalGame.player.alive && !Main.internalGame.player.cloaked && Main.internalGame.currentLevel.enemiesAlive > 0)
            {
                // Aims at the player's position offset by (10, 25), passing no owner.
                Main.internalGame.currentLevel.projectiles.Add(new TrapCannonFireball(0, position, 0, null, Main.internalGame.player.position + new Vector2(10, 25)));
            }
            base.update();
        }
    }

}
