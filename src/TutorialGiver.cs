/*
 * A scripted tutorial guide built on Enemy that cannot be worn down. Each frame it fades the room
 * light and the player's light in, walks toward its destination, and, outside the WineRoom, runs
 * the dialogue. The first message opens at dialogeStartTimer. After that, each new Enter press
 * made within 130 units raises messagesIndex, runs doEvents and shows the message at the resulting
 * index. doEvents checks the player's progress by stepping the index back while a task is
 * unfinished, or past the empty placeholder messages once it is done. It also spawns the tutorial
 * props and, on the last step, returns to the menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    class TutorialGiver : Enemy
    {
        /// <summary>
        /// The speaker label for every message after the first; doEvents changes it at index 2.
        /// </summary>
        public string name = "???";
        /// <summary>
        /// Makes the light reset in update run only on the first frame.
        /// </summary>
        public bool started;

        /// <summary>
        /// The liveTimer value at which the first message opens; Enter presses are ignored until
        /// after it.
        /// </summary>
        public int dialogeStartTimer = 190;

        /// <summary>
        /// Once messagesIndex passes 6, this latches true when the player is more than 50 units
        /// from the guide.
        /// </summary>
        public bool playerMoved;

        public int messagesIndex = 0;

        /// <summary>
        /// The empty entries at indices 8, 13, 16, 18, 20 and 24 are placeholders: doEvents either
        /// steps back from them or past them, so none is left on screen. Index 24 is the last one
        /// and ends the tutorial.
        /// </summary>
        public string[] messages = new string[]
         {
             "Greetings friend...",
             "I can tell you've not come down here for the same\nreason that everyone else has...",
             "I am the Connoisseur...",
            "Not long ago this cellar of mine was taken over\nby a band of brothers named the 'Skull Faction'...",
             "They intend on stealing my most precious wine. A priceless wine\npassed down many generations within my family.",
             "I ask of you, Adventurer, rid my cellar of these men and protect my heirloom.",
             "However before you embark, you must become fully aware of yourself...",
             "Begin by using [WASD] to navigate this room and [Mouse Movement] to look\naround. Return to me when you have done so...",
             "",
             "You'll notice your vision is limited in the dark.\nLet's deploy another light source using [Space]...",
             "That certainly makes things brighter...",
             "Take a look at the top left corner of your view. This contains\ninformation such as your Health and Ammunition...",
             "You can cycle through this interface by pressing [Left Control]...",
             "",
             "Examine this weapon by positioning yourself over it and holding [Q].\nTo pick up the weapon, press [E]...",
             "You can only hold two weapons at a time. Click [Right Mouse] to switch between weapons...",
             "",
             "Take this ammunition by walking over to it...",
             "",
             "Using the [Left Mouse Button], begin firing at this target...",
             "",
             "Additionally, you can perform a quick dash by double \ntapping a direction in which to dash.",
             "If you are to acquire any items they will be shown near your HUD.\n[Left Shift] will activate your item. It's up to you to spawn the Shopkeeper...",
             "       That should be sufficient. \nWhen you are ready to leave, press [Enter]",
             ""
         };
        public TutorialGiver(Vector2 pos)
            : base(pos)
        {
            // With speed 0.75, move adds 0.075 to velocity per axis per frame.
            movementSpeed = .75f;

            defaultMovementSpeed = movementSpeed;

            /*animation stuff*/
            animationSpeed = 25;
            idleFrames = 3;
            moveFrames = 4;

            // goldWorth copies this value below, so it stays positive, and Enemy treats the guide
            // as a paying, shooting enemy.
            health = 150000;
            maxHealth = health;
            actorType = ACTORTYPE.Humanoid;

            destination = pos;
            // Next(1, 1000) gives a start value from 1 to 999.
            actTimer = Main.r.Next(1, 1000);


            goldWorth = (int)maxHealth;
        }

        public override void update(Level currLevel)
        {
            base.update(currLevel);
            // Dialogue only advances outside the WineRoom.
            if (!(currentLevel is WineRoom))
                think();

            // Health is set back every frame, so damage cannot build up across frames.
            health = 9001;

            // The guide stays still until it has lived Info.globalAIBegin ticks.
            if (liveTimer > Info.globalAIBegin)
                move();

            if (messagesIndex > 6)
            {
                if (Vector2.Distance(Main.internalGame.player.position, this.position) > 50)
                    playerMoved = true;
            }


            //adjust hitcircles
            ActorCenter = new Vector2((Main.banditPlayerIdle.Width / idleFrames) / 2, Main.banditPlayerIdle.Height / 2 + 3) + position;
            // The bounds are recomputed each frame from one idle frame of the banditPlayerIdle
            // texture, whose frame width is the texture width divided by idleFrames.
            ActorBottomLeft = new Vector2(0, Main.banditPlayerIdle.Height) + position;
            ActorBottomRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, Main.banditPlayerIdle.Height) + position;
            ActorTopLeft = new Vector2(0, 0) + position;
            ActorTopRight = new Vector2(Main.banditPlayerIdle.Width / idleFrames, 0) + position;
            ActorCenterBottom = new Vector2(Main.banditPlayerIdle.Width / idleFrames / 2, Main.banditPlayerIdle.Height) + position;


            // On the first update, both the level's first game object, which is cast to
            // LightSource, and the player's light are set to dark.
            if (!started)
            {
                ((LightSource)currentLevel.gameObjects[0]).lightAlpha = 0f;
                Main.internalGame.currentLevel.player.lightAlpha = 0;
                started = true;
            }

            // The player's light grows by 0.001 per frame up to 0.95, about 950 frames from zero.
            if (Main.internalGame.currentLevel.player.lightAlpha < .95f)
            {
                Main.internalGame.currentLevel.player.lightAlpha += .001f;
            }
            if (!(currentLevel is WineRoom))
            {
                // The room light grows by 0.005 per frame, about 200 frames from zero to full.
                if (((LightSource)currentLevel.gameObjects[0]).lightAlpha < 1)
                {
                    ((LightSource)currentLevel.gameObjects[0]).lightAlpha += .005f;
                }
            }



        }

        public void think()
        {

            // This test needs liveTimer to equal the start value exactly, so it opens the current
            // message once, under the literal speaker "???".
            if (liveTimer == dialogeStartTimer)
            {
                Main.internalGame.activeDialogueBox = new DialogueBox(messages[messagesIndex],
                     null, "???", 5);
            }
            // Requiring the key to be down now and up in the previous state counts each press
            // once.
            if (Main.ks.IsKeyDown(Keys.Enter) && Main.oks.IsKeyUp(Keys.Enter) && liveTimer > dialogeStartTimer)
            {

                if (Vector2.Distance(position, Main.internalGame.player.position) < 130)
                {
                    // At the last index, presses do nothing more.
                    if (messagesIndex < messages.Length - 1)
                    {
                        messagesIndex++;
                        doEvents();

                        Main.internalGame.activeDialogueBox = new DialogueBox(messages[messagesIndex],
                     null, name, 2);
                    }
                }
                else
                {
                    //beacause you're too far away...
                    Main.internalGame.activeDialogueBox = new DialogueBox("Come closer if you want to speak me",
                     null, name, 3);
                }


            }
        }

        public void doEvents()
        {
            // Every case runs after the increment, so the index tested here is the new one.
            switch (messagesIndex)
            {
                case (2): name = "The Connoisseur"; break;
                case (7):

                    break;
                case (8):
                    //check if the player's moved yet
                    if (playerMoved)
                    {
                        messagesIndex++;
                        Main.internalGame.player.lightsLeft = 1;
                    }
                    else
                        messagesIndex--;
                    break;
                case (10):
                    // The check passes only when the level holds exactly two game objects.
                    if (Main.internalGame.currentLevel.gameObjects.Count != 2)//the light source and the one the player added
                    {
                        messagesIndex--;
                    }
                    break;
                case (11):
                    // The interface is switched for the HUD message at index 11.
                    Main.internalGame.guiMode = 2;
                    break;
                case (12):

                    break;
                case (13):
                    // The guide steps 20 units left so the dropped pistol is not under it, and the
                    // index skips the empty message 13 to show the weapon prompt.
                    destination = position - new Vector2(20, 0);
                    Main.internalGame.currentLevel.gameObjects.Add(new IdleWeapon(new Pistol(null), this.ActorCenter - new Vector2(5, 0)));

                    messagesIndex++;
                    break;
                case (14):
                    break;
                case (15):
                    //ARE THERE WEAPONS ON THE GROUND?
                    for (int l = 0; l < Main.internalGame.currentLevel.gameObjects.Count; l++)
                    {
                        // Any weapon still lying on the ground returns to message 14 until it has
                        // been picked up.
                        if (Main.internalGame.currentLevel.gameObjects[l] is IdleWeapon)
                        {
                            messagesIndex--;
                            break;
                        }

                    }

                    break;
                case (16):
                    // The ammo box is placed 15 units above the level's first game object, and the
                    // index skips to message 17.
                    Vector2 boxPos = Main.internalGame.currentLevel.gameObjects[0].position - new Vector2(0, 15);

                    Main.internalGame.currentLevel.gameObjects.Add(new AmmoBox(boxPos));
                    Main.internalGame.currentLevel.animinis.Add(new Cloud(boxPos));
                    Sound.playSound(Main.wallImpactSfx, 0f);

                    messagesIndex++;
                    //go to the next message
                    break;
                case (17):
                    break;
                case (18):
                    bool finalAdd = false;

                    for (int b = 0; b < Main.internalGame.currentLevel.gameObjects.Count; b++)
                    {
                        // An ammo box still in the level returns to message 17.
                        if (Main.internalGame.currentLevel.gameObjects[b] is AmmoBox)
                        {
                            //the player hasn't picked up the ammo box yet
                            messagesIndex--;
                            finalAdd = true;
                            break;

                        }
                    }

                    if (!finalAdd)
                    {
                        Vector2 new_pos = new Vector2(25 * Info.tileSize + 10, 23 * Info.tileSize);

                        Main.internalGame.currentLevel.animinis.Add(new Cloud(new_pos));
                        Sound.playSound(Main.wallImpactSfx, 0f);

                        //adding the shopkeeper...
                        Crazy crazy = new Crazy(new_pos);
                        // The spawned target does not act, and its negative goldWorth stops it
                        // from opening the exit or dropping corks. The EAG skill makes every later
                        // killing hit from an ExplosiveBullet gib its target.
                        crazy.aiEnabled = false;
                        crazy.goldWorth = -100;
                        Main.internalGame.player.skills.Add("EAG");
                        Main.internalGame.currentLevel.actors.Add(crazy);

                        messagesIndex++;
                    }
                    break;
                case (19):
                    break;
                case (20):
                    // One alive enemy, presumably the guide itself, means the target is dead and
                    // the index skips to message 21. Otherwise it returns to the firing prompt at
                    // 19.
                    if (Main.internalGame.currentLevel.enemiesAlive != 1)
                    {
                        messagesIndex--;
                    }
                    else
                        messagesIndex++;
                    break;
                case (21):
                    break;
                case (22):
                    break;
                case (23):

                    break;
                case (24)://fini
                    // The final step resets the camera, marks the tutorial done, stops the music,
                    // blanks the dialogue box and replaces the game state with the menu.
                    Camera2D.cameraPos = new Vector2(0, 0);

                    Info.tutorialComplete = true;

                    Main.currentMusicSfxI.Stop();
                    Main.internalGame.activeDialogueBox = new DialogueBox("", null, "", 1);

                    /*YOU ARE FINISHED! BUT DON'T LEAVE THE MENU IN BLACK SCREEN LIMBO*/
                    Main.gameState = new MenuState();
                    break;
            }
        }

        public override void onActorDeath()
        {

            base.onActorDeath();
        }

        public void move()
        {
            // Set when any axis accelerates this frame; it picks the move animation and triggers
            // dust every 10 timer ticks.
            bool drawDust = false;

            if (alive)
            {

                animationState = "idle";

                // Inside 10 units of the destination no force is added, but the current velocity
                // keeps moving it.
                if (Vector2.Distance(position, destination) >= 10)
                {
                    if (this.position.X < destination.X)
                    {
                        velocity.X += movementSpeed / 10;
                        drawDust = true;//for dust trail
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                    if (this.position.X > destination.X)
                    {
                        velocity.X -= movementSpeed / 10;
                        drawDust = true;//for dust trail
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                    if (this.position.Y < destination.Y)
                    {
                        velocity.Y += movementSpeed / 10;
                        drawDust = true;//for dust trail
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                    if (this.position.Y > destination.Y)
                    {
                        velocity.Y -= movementSpeed / 10;
                        drawDust = true;//for dust trail
                        if (Main.timer % 10 == 0)
                            currentLevel.animinis.Add(new DustTrail(ActorCenterBottom));
                    }
                }
            }

            animationState = "idle";

            // Each axis is zeroed separately when the next step on that axis alone would enter a
            // wall.
            if (currentLevel.getTileAt(ActorCenter.X, ActorCenter.Y + velocity.Y) is Wall)
            {
                velocity.Y = 0;
            }
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y) is Wall)
            {
                velocity.X = 0;

            }

            // The position only changes when the combined next step lands on a Ground tile.
            if (currentLevel.getTileAt(ActorCenter.X + velocity.X, ActorCenter.Y + velocity.Y) is Ground)
            {
                position += velocity;
                if (drawDust)
                    animationState = "move";
            }

        }

        public override void draw()
        {
            // The state is lowercased so the switch cases below match.
            animationState = animationState.ToLower();
            if (alive)
            {
                switch (animationState)
                {

                    case ("idle"):
                        Animation.drawAnimatedSprite(Main.giverIdle, idleFrames, animationSpeed / idleFrames, position, facing, color, 1f, ref currentFrame, 0f, layer);
                        break;
                    case ("move"):
                        Animation.drawAnimatedSprite(Main.giverMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1f, ref currentFrame, 0, layer);
                        break;
                    case ("slice"):
                        Animation.drawAnimatedSprite(Main.crazyMove, moveFrames, animationSpeed / moveFrames, position, facing, color, 1f, ref currentFrame, 0, layer);
                        break;
                }

                switch (animationState)
                {

                    case ("idle"):
                        // When cryTimer is positive, a damage overlay is drawn slightly in front
                        // of the body at 90% white.
                        if (cryTimer > 0)//taking damage
                            Animation.drawAnimatedSprite(Main.cryIdle, idleFrames, animationSpeed / idleFrames, position, facing, Color.White * .9f, 1f, ref currentFrame, 0, layer - .1f);
                        break;
                    case ("move"):
                        if (cryTimer > 0)//taking damage
                            Animation.drawAnimatedSprite(Main.cryMove, moveFrames, animationSpeed / moveFrames, position, facing, Color.White * .9f, 1f, ref currentFrame, 0, layer - .1f);
                        break;

                }
            }
            if (!alive)
            {
                // A dead guide draws its gib texture if gibbed, or otherwise a fixed corpse
                // sprite, flipped when facing is 1.
                Main.spriteBatch.Draw(gibbed ? gibTexture : Main.crazyDead, position, null, color, 0f, Vector2.Zero, 1, facing == 1 ? SpriteEffects.FlipHorizontally : SpriteEffects.None, layer);
            }
            base.draw();
        }
    }

}
