/*
 * A melee knife whose fire slices enemies once its swing timer exceeds the swing speed. Each
 * living, damageable enemy within swingRadius that lies in the half circle around the aim
 * direction, or closer than 15 units, loses 1 health and gets a poison stack of 3. The swing also
 * scores hits, clears sharpAim on a miss, kicks the camera harder on a hit and then calls the base
 * fire. In update, a right-click press sets the swing and unsheath timers before the base update
 * runs.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class PoisonBlade : Melee
    {

        public PoisonBlade(Actor owner) : base(owner)
        {

            swingSpeed = 50;
            automatic = false;

            formalName = "Poison Knife";
            weaponTier = WeaponTier.Remarkable;
            description = "Poison Effect";


            STAT_FIRESPEED = 2;
            STAT_ACCURACY = 5;
            STAT_DAMAGE = 5;
            STAT_RANGE = 1;
        }

        public override void draw()
        {

            // While drawn out and facing right, the hold offset switches to the right-hand
            // position; nothing here switches it back when facing left.
            if (!rested && owner.facing == 1)
            {
                holdPos = rightHoldPos;
            }


            // A rested blade bobs with a sine of the global timer; a drawn one sits 1 unit higher,
            // and it is mirrored when facing left.
            Main.spriteBatch.Draw(Main.poisonBlade, owner.position + holdPos + (!rested ? new Vector2(0, -1) : new Vector2(0, (float)Math.Sin(Main.timer / 5))), null, Color.White * owner.alpha, rotation + rotationAdd, originPos, 1f, owner.facing == -1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer - 0.01f);

            base.draw();
        }
        public override void fire(float inaccuracy)
        {
            // angle1 and angle2 are the aim angle plus and minus a quarter turn, bounding the
            // front half circle that the hit test accepts.
            float angle1 = owner.aimAngle + (MathHelper.Pi / 2);
            float angle2 = owner.aimAngle - (MathHelper.Pi / 2);

            // Camera kick strength: 1 when nothing is hit, 5 once any enemy is hit.
            int impactPower = 1;



            if (swingTimer > swingSpeed)
            {
                // The slice animation is placed at the global player's position plus originPos.
                Vector2 swingPos = Main.internalGame.player.position + originPos;
                Main.internalGame.currentLevel.animinis.Add(new SliceAnim(ref swingPos, owner.facing, 1));

                bool hit = false;

                for (int i = 0; i < Main.internalGame.currentLevel.actors.Count; i++)
                {

                    if (Main.internalGame.currentLevel.actors[i] is Enemy)
                    {
                        Enemy en = (Enemy)Main.internalGame.currentLevel.actors[i];

                        if (en.alive && en.takesDamage && Vector2.Distance(en.ActorCenter, owner.ActorCenter) < swingRadius)
                        {
                            // Enemies closer than 15 units count as hit at any angle.
                            if (Info.between(Info.angleBetween(owner.ActorCenter, en.ActorCenter, owner.aimAngle), angle2, angle1) || Vector2.Distance(en.ActorCenter, owner.ActorCenter) < 15)
                            {
                                Main.internalGame.currentLevel.actors[i].health -= 1;
                                Main.internalGame.currentLevel.actors[i].poisonStack = 3;
                                Main.internalGame.currentLevel.actors[i].cryTimer = 10;
                                Main.internalGame.currentLevel.pointHolder.enemyHits++;
                                Main.internalGame.currentLevel.pointHolder.brute = true;
                                Main.internalGame.currentLevel.animinis.Add(new Riser(position, "" + 2, 0.3f, Color.White));
                                impactPower = 5;
                                hit = true;
                                Sound.playSound(Main.splatSfx, 10);


                                
                            }

                            // This check runs for every enemy within swing radius, hit or not, and
                            // bursts only at health 0 or below: 30 percent of the time, or always
                            // with EAG, giving 5 to 9 gibs plus additionalGibs at speeds 5 to 8.
                            if (Main.internalGame.currentLevel.actors[i].canGib)
                            {
                                if (Main.internalGame.currentLevel.actors[i].health <= 0)
                                {
                                    if (Main.r.Next(100) < 30 || Main.internalGame.player.skills.Contains("EAG"))
                                    {
                                        Main.internalGame.currentLevel.actors[i].gibbed = true;
                                        int gibCount = Main.r.Next(5) + 5 + Main.internalGame.player.additionalGibs;
                                        Sound.playSound(Main.splatSfx, 10);

                                        for (int o = 0; o < gibCount; o++)
                                        {
                                            float gibAngle = owner.aimAngle + Info.randomCone(MathHelper.Pi / 3);
                                            Main.internalGame.currentLevel.gameObjects.Add(new Gib(position, gibAngle, Main.r.Next(5, 9)));
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // Shifts the camera along the aim direction by impactPower units, for example 5
                // units to the right when aiming at angle 0 after a hit.
                Camera2D.cameraPos += new Vector2((float)Math.Cos(owner.aimAngle), (float)Math.Sin(owner.aimAngle)) * impactPower;

                if (!hit)
                {
                    Main.internalGame.currentLevel.pointHolder.sharpAim = false;
                }

                Sound.playSound(Main.sliceSfx, -0.1f, 10);



                // Base fire runs only after a completed swing; below the threshold the whole call
                // does nothing.
                base.fire(inaccuracy);
            }
        }

        public override void update(Vector2 ActorCenter, float aimAngle, float projectileSpeed)
        {
            // Only the frame in which the right button goes from released to pressed counts, so
            // holding it does not retrigger.
            if (Main.ms.RightButton.Equals(ButtonState.Pressed) && Main.oms.RightButton.Equals(ButtonState.Released))
            {
                swingTimer = 30;
                unsheathTimer = 20;
            }

            base.update(ActorCenter, aimAngle, projectileSpeed);
        }
    }



}
