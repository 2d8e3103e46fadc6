/*
 * Melee weapons. Melee holds a blade beside its owner and turns it through rotationAdd each frame
 * while it is not at rest. Katana adds the drawn sprite, alternating fast and slow swings that
 * hurt enemies and deflect projectiles in a half circle around the aim, and a right-click
 * flourish. fire resets swingTimer and update counts it back up; the blade is at rest once
 * swingTimer reaches 40 and no flourish is running.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Quararo;

namespace Quararo
{
    public class Melee : Weapon
    {
        public float rotationAdd;
        /// <summary>
        /// True only when swingTimer is at least 40 and unsheathTimer has run out. While false the
        /// blade turns, and when true rotationAdd snaps back to 0.
        /// </summary>
        public bool rested = true;
        /// <summary>
        /// Reach in world units for Katana hits and deflections, measured from the owner's center.
        /// </summary>
        public float swingRadius = 42;
        public Vector2 leftHoldPos;
        public Vector2 rightHoldPos;
        public Vector2 holdPos;
        public Vector2 leftOriginPos;
        public Vector2 rightOriginPos;
        public Vector2 originPos;
        public int unsheathTimer = 0;
        /// <summary>
        /// Degrees subtracted from the aim angle: 45 facing right and -225 facing left, so a
        /// left-facing blade sits at aim + 225°.
        /// </summary>
        public int correctionalAngle = 0;
        /// <summary>
        /// swingTimer counts frames since the last fire; swingSpeed is the count Katana.fire needs
        /// before it swings again.
        /// </summary>
        public int swingTimer = 0;
        public int swingSpeed = 0;
        public Melee(Actor owner)
            : base(owner)
        {
            weaponTier = WeaponTier.Unusual;
            weaponType = WeaponType.melee;
            fireSpeed = 50;
            automatic = false;
            recoil = 0.3f;
            viewDistance = 8f;
            // swingSpeed is still 0 here, so a new Melee starts with swingTimer 0 and stays
            // unrested for its first 40 updates.
            swingTimer = swingSpeed;
        }
        public override void draw()
        {
            base.draw();
        }
        public override void fire(float inaccuracy)
        {
            // Restarting the count takes the blade out of rest for the next 40 updates.
            swingTimer = 0;
            base.fire(inaccuracy);
        }
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            leftHoldPos = new Vector2(16, 16);
            rightHoldPos = new Vector2(6, 16);
            leftOriginPos = new Vector2(13, 16);
            rightOriginPos = new Vector2(2, 16);

            correctionalAngle = 45;
            if (owner.facing == -1)
            {
                correctionalAngle = -225;
            }
            rotation = owner.aimAngle - MathHelper.ToRadians(correctionalAngle);
            rested = true;
            if (swingTimer < 40 || unsheathTimer > 0)
            {
                rested = false;
            }
            swingTimer++;
            if (owner.facing == -1)
            {
                // Facing left, rotationAdd drops by 0.6 per frame until rotation + rotationAdd
                // falls to 3.1; facing right it rises by 0.6 up to 9.5. A flourish adds another
                // 0.7 per frame in the same direction, with no limit.
                if (!rested && rotationAdd + rotation > 3.1f)
                {
                    rotationAdd -= 0.6f;
                }
                if (unsheathTimer > 0)
                {
                    rotationAdd -= 0.7f;
                }
            }
            if (owner.facing == 1)
            {
                if (!rested && rotationAdd + rotation < 9.5f)
                {
                    rotationAdd += 0.6f;
                }
                if (unsheathTimer > 0)
                {
                    rotationAdd += 0.7f;
                }
            }
            // unsheathTimer keeps falling below zero; only values above zero count.
            unsheathTimer--;
            if (rested)
            {
                rotationAdd = 0;
            }
            // Hold and origin points depend on facing so the flipped sprite sits on the correct
            // side of the owner.
            holdPos = leftHoldPos;
            if (owner.facing == 1)
            {
                holdPos = rightHoldPos;
            }
            position = owner.position + holdPos;
            originPos = rightOriginPos;
            if (owner.facing == 1)
            {
                originPos = leftOriginPos;
            }
            // Shares the owner's layer; Katana draws its blade at layer - 0.01.
            layer = owner.layer;
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }

    }
    public class Katana : Melee
    {
        /// <summary>
        /// 0 or 1, toggled by each swing so that fast and slow swings alternate.
        /// </summary>
        int swingType = 0;
        public Katana(Actor owner)
            : base(owner)
        {
            // The first swing needs swingTimer above 85.
            swingSpeed = 85;
            automatic = false;
            formalName = "Katana";
            description = "Double Swing";
            weaponTier = WeaponTier.Unique;
            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 1;
        }
        public override void draw()
        {
            if (!rested)
            {
                if (owner.facing == 1)
                {
                    holdPos = rightHoldPos;
                }
            }
            // While at rest the blade bobs up to one pixel on sin(timer/5).
            Main.spriteBatch.Draw(Main.katana, owner.position + holdPos + (!rested ? new Vector2(0, -1) : new Vector2(0, (float)Math.Sin(Main.timer / 5))), null, Color.White*owner.alpha, rotation + rotationAdd,
                originPos, 1, owner.facing == -1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer - 0.01f);
            base.draw();
        }
        public override void fire(float inaccuracy)
        {
            // The hit arc spans 90° on each side of the aim angle.
            float arcTop = owner.aimAngle + MathHelper.ToRadians(90);
            float arcBottom = owner.aimAngle - MathHelper.ToRadians(90);
            int camCounter = 1;
            // Swing pattern: swingType 0→1 sets swingSpeed 40, so the next swing is allowed after
            // 41 frames; 1→0 sets 85, so the one after waits 86. When this gate fails, fire does
            // nothing, not even the sound.
            if (swingTimer > swingSpeed)
            {
                swingType++;
                if (swingType == 2)
                {
                    swingType = 0;
                }
                if (swingType == 1)
                {
                    swingSpeed = 40;
                }
                else
                {
                    swingSpeed = 85;
                }
                Vector2 spawn = Main.internalGame.player.position + originPos;
                Main.internalGame.currentLevel.animinis.Add(new SliceAnim(ref spawn, owner.facing, 1));
                for (int j = 0; j < Main.internalGame.currentLevel.projectiles.Count; j++)
                {
                    Projectile projectile = Main.internalGame.currentLevel.projectiles[j];
                    // Projectiles within swingRadius are deflected if Info.between accepts their
                    // angle as lying in the arc, or if they are within 10 units. They then fly
                    // along the player's aim at 1.5 times their speed and belong to the player.
                    if (Vector2.Distance(projectile.position, owner.ActorCenter) < swingRadius)
                    {
                        if ((Info.between(Info.angleBetween(owner.ActorCenter, projectile.position, owner.aimAngle), arcBottom, arcTop) ||
                            Vector2.Distance(projectile.position, owner.ActorCenter) < 10f))
                        {
                            Main.internalGame.currentLevel.projectiles[j].velocity =
                                new Vector2((float)Math.Cos(Main.internalGame.player.aimAngle), (float)Math.Sin(Main.internalGame.player.aimAngle)) * Main.internalGame.currentLevel.projectiles[j].speed * 1.5f;
                            Main.internalGame.currentLevel.projectiles[j].owner = Main.internalGame.player;
                            Main.internalGame.currentLevel.pointHolder.batterUp = true;
                            camCounter = 5;
                        }
                    }
                }
                for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                {
                    if (Main.internalGame.currentLevel.actors[i] is Enemy)
                    {
                        Enemy enem = (Enemy)Main.internalGame.currentLevel.actors[i];
                        if (enem.alive && enem.takesDamage && Vector2.Distance(enem.ActorCenter, owner.ActorCenter) < swingRadius)
                        {
                            // Enemies in the arc, or within 15 units, lose 4 health and count as
                            // hits.
                            if ((Info.between(Info.angleBetween(owner.ActorCenter, enem.ActorCenter, owner.aimAngle), arcBottom, arcTop) ||
                                Vector2.Distance(enem.ActorCenter, owner.ActorCenter) < 15f))
                            {
                                Main.internalGame.currentLevel.actors[i].health -= 4;
                                Main.internalGame.currentLevel.actors[i].cryTimer = 10;
                                Main.internalGame.currentLevel.pointHolder.enemyHits++;
                                Main.internalGame.currentLevel.pointHolder.brute = true;
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position,
                                    "4", 0.3f, Color.White));
                                camCounter = 5;
                                Sound.playSound(Main.splatSfx, 10, 10, 0.4f);
                            }
                            // Gibbing is checked for each live damageable enemy within swingRadius
                            // whose health is at or below zero, whether or not this swing hit it.
                            // A 30% roll, or always with the EAG skill, spawns 5 to 9 gibs plus
                            // additionalGibs, spread by Info.randomCone(π/3) around the aim.
                            if (Main.internalGame.currentLevel.actors[i].canGib)
                            {
                                if (Main.internalGame.currentLevel.actors[i].health <= 0)
                                {
                                    if (Main.r.Next(100) < 30 || Main.internalGame.player.skills.Contains("EAG"))
                                    {
                                        Main.internalGame.currentLevel.actors[i].gibbed = true;
                                        int numGibs = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                                        Sound.playSound(Main.splatSfx, 10);
                                        for (int j = 0; j < numGibs; j++)
                                        {
                                            float randomCone = owner.aimAngle + Info.randomCone((float)Math.PI / 3f);
                                            Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, randomCone, Main.r.Next(5, 9)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Camera kick along the aim: 1 unit when nothing was struck, 5 when anything was
                // hit or deflected.
                Camera2D.cameraPos += new Vector2((float)Math.Cos(owner.aimAngle), (float)Math.Sin(owner.aimAngle)) * camCounter;
                Sound.playSound(Main.sliceSfx, -0.1f, 10);
                base.fire(inaccuracy);
            }
        }
        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            // A right-click edge starts the flourish: swingTimer and unsheathTimer both jump to
            // 10, so the blade spins for 10 frames and stays out of rest until swingTimer reaches
            // 40, which also delays the next swing.
            if (Main.ms.RightButton == ButtonState.Pressed && Main.oms.RightButton == ButtonState.Released)
            {
                if (swingTimer > 0)
                {
                    swingTimer = 10;
                    unsheathTimer = 10;
                }
            }
            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
    }
}
