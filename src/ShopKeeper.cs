/*
 * A vendor that offers one relic from three choices. When E is pressed and the player holds no
 * item, it greets the player in a dialogue box, fills a pool based on the world index, draws three
 * distinct random picks with their icons, and activates the offer. While the offer is active,
 * Left, Up and Right take the first, second and third pick, grant extra charges where needed and
 * make the vendor leave the level. The offer closes when the player moves more than 40 units away,
 * the icons fade through itemsAlpha, and the vendor's own alpha follows how close the player is.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quararo
{
    class ShopKeeper : Actor
    {
        /// <summary>
        /// One of these is chosen at random as the greeting.
        /// </summary>
        public string[] greetings = { "How can I be of assistance?", "Can I interest you in something?", "What will it be?" };
        public List<string> itemsForSale = new List<string>();
        /// <summary>
        /// The pool getRandomItems draws from. It is filled on each E press according to the world
        /// index.
        /// </summary>
        public List<string> possibleItems = new List<string>();
        /// <summary>
        /// Parallel to itemsForSale: entry i is the icon for entry i, rebuilt by assignTextures.
        /// </summary>
        public List<Texture2D> itemsForSaleTextures = new List<Texture2D>();    
        /// <summary>
        /// Distance in units over which the vendor fades from invisible, at 75, to fully visible,
        /// at 0.
        /// </summary>
        int viewDistance = 75;
        /// <summary>
        /// Icon opacity. It rises to 0.7 while the offer is active and falls to 0 otherwise.
        /// </summary>
        public float itemsAlpha;
        bool activated;
        
        public ShopKeeper(Vector2 pos)
        {
            position = pos;
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;
            health = 10f;
            maxHealth = health;
            projectileSpeed = 0.5f;
            inaccuracy = 0.2f;
            actorType = ACTORTYPE.Humanoid;
            actTimer = Main.r.Next(1, 1000);
           
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);

            // Burning is cleared and health is set to 100 on every update, so damage never builds
            // up, and the constructor's 10 is replaced on the first update.
            fireStack = 0;
            health = 100;
            // The bounding points use the frame size of the bandit idle sheet. ActorCenter is 3
            // units below half of its height.
            ActorCenter = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;
            // Turns to face the player. When the X positions are equal, facing is left unchanged.
            if (Main.internalGame.player.ActorCenter.X > ActorCenter.X)
            {
                facing = 1;
            }
            if (Main.internalGame.player.ActorCenter.X < ActorCenter.X)
            {
                facing = -1;
            }
            // The edge-triggered E press is read at any distance. If the player is more than 40
            // units away, the distance check below clears activated in the same update, so the
            // offer stays up only nearby.
            if (Main.ks.IsKeyDown(Keys.E) && Main.oks.IsKeyUp(Keys.E))
            {
                // A player who holds any item is refused; only an empty inventory can take a
                // relic.
                if (Main.internalGame.player.items.Count == 0)
                {
                    Main.internalGame.activeDialogueBox = new DialogueBox(greetings[Main.r.Next(greetings.Length)], null, "Shopkeeper", 4);

                    // World 1 opens five relics and world 2 adds two more. At world 0 nothing is
                    // added here.
                    if (Main.internalGame.worldIndex >= 1)
                    {
                        possibleItems.Add("Luz");
                        possibleItems.Add("Soul Flame");
                        possibleItems.Add("Cloak");
                        possibleItems.Add("Time Warp");
                        possibleItems.Add("Teleport");
                    }
                    if (Main.internalGame.worldIndex >= 2)
                    {
                        possibleItems.Add("Second Chance");
                        possibleItems.Add("Soul Release");
                    }
                    // Picks are drawn before textures are assigned so assignTextures reads the new
                    // list.
                    itemsForSale = getRandomItems();
                    assignTextures();
                    activated = true;
                }
                else
                {
                    Main.internalGame.activeDialogueBox = new DialogueBox("It appears you already have a relic", null, "Shopkeeper", 4);
                }
            }
            // Walking more than 40 units away closes the shopkeeper's dialogue and the offer.
            // Other dialogue boxes are left open.
            if (Vector2.Distance(Main.internalGame.player.position, position) > 40)
            {
                if (Main.internalGame.activeDialogueBox != null && Main.internalGame.activeDialogueBox.name == "Shopkeeper")
                    Main.internalGame.activeDialogueBox = null;
                activated = false;
            }

            if (activated)
            {
                // Rises by 0.01 per update, so it goes from 0 to the 0.7 cap in 70 updates.
                // Falling by 0.02 takes half as long.
                if (itemsAlpha < 0.7f)
                {
                    itemsAlpha += 0.01f;
                }
                // The arrow keys match the icon positions in draw: Left takes slot 0 on the left,
                // Up takes slot 1 above, and Right takes slot 2 on the right.
                if (Main.ks.IsKeyDown(Keys.Up) && Main.oks.IsKeyUp(Keys.Up))
                {
                    try
                    {
                        // If the slot does not exist, the index throws and the catch makes the key
                        // press do nothing.
                        Main.internalGame.player.items.Add(itemsForSale[1]);
                        grantCounts(1);
                        // leave removes the vendor from the level, so only one relic can be taken
                        // from it.
                        leave();
                    }
                    catch(Exception)
                    {
                        
                    }
                }
                else if (Main.ks.IsKeyDown(Keys.Left) && Main.oks.IsKeyUp(Keys.Left))
                {
                    try
                    {
                        Main.internalGame.player.items.Add(itemsForSale[0]);
                        grantCounts(0);
                        leave();
                    }
                    catch(Exception)
                    {
                        
                    }
                }
                else if (Main.ks.IsKeyDown(Keys.Right) && Main.oks.IsKeyUp(Keys.Right))
                {
                    try
                    {
                        Main.internalGame.player.items.Add(itemsForSale[2]);
                        grantCounts(2);
                        leave();
                    }
                    catch(Exception)
                    {
                        
                    }
                }
            }
            else
            {
                if (itemsAlpha > 0)
                {
                    itemsAlpha -= 0.02f;
                }
            }

            if (Vector2.Distance(Main.internalGame.player.position, position) < viewDistance)
            {
                // Inside 75 units alpha is 1 minus the distance over 75; at 30 units that is 0.6.
                // Beyond 75 units alpha keeps its last value.
                alpha = 1f - (Vector2.Distance(Main.internalGame.player.position, position) / viewDistance);
            }
            
        }

        public void grantCounts(int x)
        {
            // Teleport is the only relic that carries charges, and it is given 4 on purchase.
            if (itemsForSale[x].Equals("Teleport"))
            {
                Main.internalGame.player.teleportsLeft = 4;
            }
            
        }
        /// <summary>
        /// Adds an electric burst, closes any open dialogue box, removes the vendor from the
        /// level's actors and plays a whoosh.
        /// </summary>
        public void leave()
        {
            Main.internalGame.currentLevel.animinis.Add(new ElectricityEffect(this.position + new Vector2(10, 0), Color.Cyan * 0.3f));
            Main.internalGame.activeDialogueBox = null;
            Main.internalGame.currentLevel.actors.Remove(this);
            Sound.playSound(Main.wooshsfx, 0.4f);
        }

        public override void onActorDeath()
        {
            // On death a cloud puff is left at the bottom centre.
            currentLevel.animinis.Add(new Cloud(ActorCenterBottom));
            base.onActorDeath();
        }

        public override void draw()
        {

            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {
                    case "idle":
                        // While liveTimer is under 120, the two-frame cast animation plays; after
                        // that the idle loop plays.
                        if (liveTimer < 120)
                        {
                            Animation.drawAnimatedSprite(Main.mudManCast, 2, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        }
                        else
                        {
                            Animation.drawAnimatedSprite(Main.mudManIdle, idleFrames, animationSpeed / idleFrames, position, facing, color * alpha, 1, ref currentFrame, 0, layer);
                        }
                        break;
                    case "move":
                        // The move animation uses color without alpha, so it ignores the proximity
                        // fade.
                        Animation.drawAnimatedSprite(Main.mudManMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1, ref currentFrame, 0, layer);
                        break;
                }

            }
            // Icons are placed around ActorCenter: slot 0 to the left, slot 1 above and slot 2 to
            // the right. Entries beyond the third are not drawn.
            for (int x = 0; x < itemsForSale.Count; x++)
            {
                switch (x)
                {
                    case 0:
                        Main.spriteBatch.Draw(itemsForSaleTextures[x], ActorCenter - new Vector2(24, 10), Color.White * itemsAlpha);
                        break;
                    case 1:
                        Main.spriteBatch.Draw(itemsForSaleTextures[x], ActorCenter - new Vector2(7, 30), Color.White * itemsAlpha);
                        break;
                    case 2:
                        Main.spriteBatch.Draw(itemsForSaleTextures[x], ActorCenter - new Vector2(-11, 10), Color.White * itemsAlpha);
                        break;
                }
            }
            
            base.draw();

        }

        /// <summary>
        /// Returns three distinct names the player does not already own. When a pick is rejected, x
        /// is decremented so the same slot is drawn again, and this repeats until three picks are
        /// accepted.
        /// </summary>
        public List<String> getRandomItems()
        {
            List<string> toGive = new List<string>();
            for (int x = 0; x < 3; x++)
            {
                int getIt = Main.r.Next(0, possibleItems.Count);
                if (!Main.internalGame.player.items.Contains(possibleItems[getIt]) && !toGive.Contains(possibleItems[getIt]))
                {
                    toGive.Add(possibleItems[getIt]);
                }
                else
                {
                    x = x - 1;
                }
            }
            return toGive;
        }
            
        

        public void assignTextures()
        {
            itemsForSaleTextures.Clear();
            for (int x = 0; x < itemsForSale.Count; x++)
            {
                itemsForSaleTextures.Add(stringToTexture(itemsForSale[x]));
            }
        }

        /// <summary>
        /// Maps a relic name to its icon. Any name not listed returns null.
        /// </summary>
        public static Texture2D stringToTexture(string s)
        {
            switch (s)
            {
                case "Cloak":
                    return Main.cloakingICON;
                case "Soul Flame":
                    return Main.soulFlameICON;
                case "Teleport":
                    return Main.teleportICON;
                case "Time Warp":
                    return Main.timeSlowICON;
                case "Soul Release":
                    return Main.soulExplodeICON;
                case "Luz":
                    return Main.soulLight;
                case "Second Chance":
                    return Main.secondChance;
                
                default:
                    return null;
            }
        }
    }
}
