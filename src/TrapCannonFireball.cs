/*
 * A lobbed trap fireball that launches upward and then falls under constant gravity while easing
 * horizontally toward a destination. A marker fades in at the destination. The fireball explodes
 * and removes itself once it drops past the target line while falling.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class TrapCannonFireball : Projectile
    {
        private int frame;
        private Vector2 apex = Vector2.Zero;
        private Vector2 destination;
        private float markalpha;

        public TrapCannonFireball(float angle, Vector2 position, float speed, Actor owner, Vector2 destination) : base(angle, position, speed, owner, 0)
        {
            velocity.Y = -2f;
            this.destination = destination;
            apex.X = position.X + destination.X / 2;
            apex.Y = position.Y - 20;
        }
        
        public override void draw()
        {
            int numFloorsDeep = (int)(destination.Y / (Main.internalGame.currentLevel.tiles.GetLength(1) * Info.tileSize));
            Animation.drawAnimatedSprite(Main.flameAnim, 4, 10, position, 1, Color.White, alpha, ref frame, angle, 0.1f, new Vector2(10, 10));
            Main.spriteBatch.Draw(Main.fireballMarker, destination - new Vector2(16, 0), null, Color.White * markalpha, 0, Vector2.Zero, 1, SpriteEffects.None, 0.99f);
            base.draw();
        }
        
        public override void update(Level level)
        {
            // The sprite angle follows the velocity direction, less a quarter turn.
            angle = Info.angleBetween(position, position + velocity) - (float)Math.PI / 2;
            // With a launch velocity of -2 and gravity of 0.055, the fireball rises for about 36
            // updates before it starts falling.
            velocity.Y += 0.055f;
            if (markalpha < 0.3f)
                markalpha += 0.01f;
            position += velocity;
            // Each update closes 1/50 of the remaining horizontal gap on top of velocity, so the
            // approach slows as the fireball nears the target.
            if (position.X < destination.X)
                position.X += (Math.Abs(position.X - destination.X)) / 50;
            if (position.X > destination.X)
                position.X -= (Math.Abs(position.X - destination.X)) / 50;
            // Requiring downward velocity keeps a fireball launched below the target line from
            // detonating on the way up.
            if(position.Y > destination.Y + 7 && velocity.Y > 0)
            {
                Main.internalGame.currentLevel.explosions.Add(new Explosion(position + new Vector2(7, 0), ref Main.internalGame.currentLevel, 20));
                Main.internalGame.currentLevel.projectiles.Remove(this);
            }
            base.update(level);
        }
    }
}
