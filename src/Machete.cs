/*
 * A reflecting melee weapon. A swing turns nearby projectiles inside the aim arc back along the
 * player's aim and makes them the player's. It also cuts enemies in that arc for 4 damage, may
 * burst dead enemies into gibs, nudges the camera and plays a slice sound. update lets a
 * right-click reset the swing timers, and draw places the sword by facing and rest state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Quararo
{
    public class Machete : Melee
    {
        public Machete(Actor owner) : base(owner)
        {
            swingSpeed = 65;
            automatic = false;
            formalName = "Machete";
            description = "Reflective";
            this.weaponTier = WeaponTier.Unusual;
            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 1;
        }

        public override void draw()
        {
            // While the sword is active and the owner faces right, the grip switches to the
            // right-hand hold offset. Otherwise the current holdPos is kept.
            if (!rested)
            {
                if (owner.facing == 1)
                {
                    holdPos = rightHoldPos;
                }
            }
            // An active sword sits 1 pixel up, and a rested one bobs vertically with the sine of
            // the global timer. Facing -1 flips the sprite vertically, and its depth is 0.01 below
            // the weapon's layer.
            Main.spriteBatch.Draw(Main.sword, owner.position + holdPos + ((!rested ? new Vector2(0, -1) : new Vector2(0, (float)Math.Sin(Main.timer / 5)))), null, Color.White * owner.alpha, rotation + rotationAdd, originPos, 1f, owner.facing == -1 ? SpriteEffects.FlipVertically : SpriteEffects.None, layer - 0.01f);
            base.draw();
        }
        public override void fire(float inaccuracy)
        {
            // The arc spans 1.5708 radians (π/2) on each side of the aim, 180 degrees in total.
            float top = owner.aimAngle + 1.5708f;
            float bottom = owner.aimAngle - 1.5708f;
            int camShake = 1;
            // Nothing happens until swingTimer exceeds swingSpeed, which is 65 here.
            if (swingTimer > swingSpeed)
            {
                Vector2 p = Main.internalGame.player.position + originPos;
                Main.internalGame.currentLevel.animinis.Add(new SliceAnim(ref p, owner.facing, 1));
                for (int i = 0; i < Main.internalGame.currentLevel.projectiles.Count; i++)
                {
                    Projectile pr = Main.internalGame.currentLevel.projectiles[i];

                    // A projectile qualifies if it is within swingRadius and either inside the arc
                    // or closer than 10 pixels to the owner's center.
                    if (Vector2.Distance(pr.position, owner.ActorCenter) < swingRadius)
                    {
                        if (Info.between(Info.angleBetween(owner.ActorCenter, pr.position, owner.aimAngle), bottom, top) || Vector2.Distance(pr.position, owner.ActorCenter) < 10)
                        {
                            // A reflected shot leaves along the player's aim at 1.5 times its own
                            // speed and becomes player-owned. It also sets the batterUp score flag
                            // and raises the camera shake from 1 to 5.
                            Main.internalGame.currentLevel.projectiles[i].velocity = new Vector2((float)Math.Cos(Main.internalGame.player.aimAngle), (float)Math.Sin(Main.internalGame.player.aimAngle)) * Main.internalGame.currentLevel.projectiles[i].speed * 1.5f;
                            Main.internalGame.currentLevel.projectiles[i].owner = Main.internalGame.player;
                            Main.internalGame.currentLevel.pointHolder.batterUp = true;
                            camShake = 5;
                        }
                    }
                }

                for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                {
                    if (Main.internalGame.currentLevel.actors[i] is Enemy)
                    {
                        Enemy enemy = (Enemy)Main.internalGame.currentLevel.actors[i];
                        // Only living, damageable enemies within swingRadius are considered. The
                        // arc test below has a 15-pixel close-range override.
                        if (Vector2.Distance(enemy.ActorCenter, owner.ActorCenter) < swingRadius && enemy.alive && enemy.takesDamage)
                        {
                            if (Info.between(Info.angleBetween(owner.ActorCenter, enemy.ActorCenter, owner.aimAngle), bottom, top)
                                || Vector2.Distance(enemy.ActorCenter, owner.ActorCenter) < 15)
                            {
                                Main.internalGame.currentLevel.actors[i].health -= 4;
                                Main.internalGame.currentLevel.actors[i].cryTimer = 10;
                                Main.internalGame.currentLevel.pointHolder.enemyHits++;
                                Main.internalGame.currentLevel.pointHolder.brute = true;
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "" + 4, 0.3f, Color.White));
                                camShake = 5;
                                Sound.playSound(Main.splatSfx, 10);
                            }
                            // This gib check sits outside the arc test. Any in-range enemy at zero
                            // health or below can burst, whether or not this swing hit it.
                            if (Main.internalGame.currentLevel.actors[i].canGib)
                            {
                                if (Main.internalGame.currentLevel.actors[i].health <= 0)
                                {
                                    // Gibbing happens on a 30 in 100 roll, or every time if the
                                    // player has the skill "EAG".
                                    if (Main.r.Next(100) < 30 || Main.internalGame.player.skills.Contains("EAG"))
                                    {
                                        Main.internalGame.currentLevel.actors[i].gibbed = true;
                                        // Next(5) adds 0 to 4, giving 5 to 9 chunks plus the
                                        // player's additionalGibs. Each chunk's direction is the
                                        // aim angle plus Info.randomCone(π/3).
                                        int gibCount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                                        Sound.playSound(Main.splatSfx, 10);
                                        for (int j = 0; j < gibCount; j++)
                                        {
                                            float radians = owner.aimAngle + Info.randomCone((float)Math.PI / 3);
                                            Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, radians, Main.r.Next(5, 9)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The camera shifts along the aim by camShake pixels: 1 on an empty swing, 5 once
                // anything was hit or reflected.
                Camera2D.cameraPos += new Vector2((float)Math.Cos(owner.aimAngle), (float)Math.Sin(owner.aimAngle)) * camShake;
                Sound.playSound(Main.sliceSfx, -0.1f, 10);

                base.fire(inaccuracy);
            }
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            // Only the frame on which the right button goes from released to pressed counts. That
            // frame sets swingTimer to 30 and unsheathTimer to 20.
            if (Main.ms.RightButton.Equals(ButtonState.Pressed) && Main.oms.RightButton.Equals(ButtonState.Released))
            {
                swingTimer = 30;
                unsheathTimer = 20;
            }
           

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
    }
}
