/*
 * Acts as an invisible, unlit line-of-sight probe for an enemy owner. Each update it traces a line
 * along velocity until it meets a wall or reaches 5000 steps. It sets the owner's straightShot to
 * whether any step came within the live player's hit circle, then removes itself from the level.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Quararo
{
    internal class LOSProjectile : Projectile
    {

        public LOSProjectile(float angle, Vector2 position, float speed, Actor owner, float damage) : base(angle, position, speed, owner, damage)
        {
            this.lighted = false;
        }

        public override void update(Level level)
        {
            base.update(level);
            speed = 10;
            if (level.getTileAt(this.position.X, this.position.Y + 9) is Wall)
            {
                level.projectiles.Remove(this);
            }
            move();
            if (usable)
                checkActors();
        }

        public override void draw()
        {
        }

        public void move()
        {
            // Clearing the flag first means straightShot stays false unless this trace finds the
            // player. A failed cast for an owner that is not an Enemy is swallowed, so such owners
            // are simply skipped.
            try
            {
                ((Enemy)owner).straightShot = false;
            }
            catch (Exception)
            {
            }
            for (int i = 0; i < 5000; i++)
            {
                Vector2 collPos = position + velocity * i;
                if (Main.internalGame.currentLevel.getTileAt(collPos.X, collPos.Y) is Wall)
                {
                    break;
                }
                else
                {
                    // Finding the player does not stop the walk; only a wall or the step limit
                    // does.
                    if (Main.internalGame.player.alive && Vector2.Distance(Main.internalGame.player.ActorCenter, collPos) < Main.internalGame.player.hitCircleRadius)
                    {
                        try
                        {
                            ((Enemy)owner).straightShot = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            owner.currentLevel.projectiles.Remove(this);
        }

        public void checkActors()
        {
        }

    }
}
