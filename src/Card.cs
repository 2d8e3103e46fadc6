/*
 * Models one dealt card. The constructor picks a suit texture by how many cards Info.deck already
 * holds, starts the card at (65,-10), gives it a table slot by id and rolls a power code. Each
 * update steers the card toward its slot at a speed that shrinks as it nears the destination's Y.
 * draw renders the suit chosen by id at 35 pixels wide, tinted pink while selected.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Quararo
{
    public class Card
    {
        public Vector2 position, destination;
        public bool flipped;
        public int flipWidth = 35;
        public Microsoft.Xna.Framework.Graphics.Texture2D cardTexture;
        public float angle, speed;
        public int id;
        public string power = "";
        public bool selected = false;

        public Card(int id)
        {
            switch (Info.deck.Count)
            {
                case 0:
                    this.cardTexture = Main.hearts;
                    break;
                case 1:
                    this.cardTexture = Main.clubs;
                    break;
                case 2:
                    this.cardTexture = Main.diamonds;
                    break;
                case 3:
                    this.cardTexture = Main.spades;
                    break;
                default:
                    break;
            }
            this.id = id;
            position = new Vector2(65, -10);
            // Slots are 50 apart along one row, so id 1 goes to (120,173) and id 2 to (170,173).
            destination = new Vector2(70 + id * 50, 173);
            assignValue();
        }

        public void assignValue()
        {
            // A result of 1 matches a case with no assignment, so that card keeps an empty power.
            // Every other case stores a code that SkillPointMenu.convertAbbreviation can name.
            switch (Main.r.Next(12))
            {
                default:
                    break;
                case 0:
                    power = "MMA"; // More Ammo
                    break;
                case 1:
                    break;
                case 2:
                    power = "QM"; // Quicker Movement
                    break;
                case 3:
                    power = "MHP"; // More Base Health
                    break;
                case 4:
                    power = "NV"; // Night Vision
                    break;
                case 5:
                    power = "ENA"; // Some Shots Expend No Ammo
                    break;
                case 6:
                    power = "MD"; // More Damage
                    break;
                case 7:
                    power = "DSN"; // Damage Sometimes Negated
                    break;
                case 8:
                    power = "TEH"; // Touch Enemies And Damage Them
                    break;
                case 9:
                    power = "TP"; // Toxic Projectiles
                    break;
                case 10:
                    power = "MSL"; // More Starting Lights
                    break;
                case 11:
                    power = "EAG"; // Enemies ALWAYS gib on death
                    break;
            }
        }

        public void update()
        {
            angle = Info.angleBetween(position, destination);
            // The card moves before speed is recomputed, so on the first update speed is still at
            // its default of 0 and the update only sets it.
            position += new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * speed;
            // Speed is the remaining fraction of the destination's Y times 15, truncated. Starting
            // at Y -10 toward 173 it is (int)(1.058 * 15) = 15. It drops to 0 and the card halts
            // once Y passes 173 * 14/15, about 161.5.
            speed = (int)((1 - (position.Y / destination.Y)) * 15);
        }

        public void draw()
        {
            Color color = Color.Pink;
            // The suit drawn here is picked by id, and ids outside 1 to 4 draw nothing.
            switch (id)
            {
                default:
                    break;
                case 1:
                    Main.spriteBatch.Draw(Main.hearts, new Rectangle((int)position.X, (int)position.Y, flipWidth, cardTexture.Height), selected ? color : Color.White);
                    break;
                case 2:
                    Main.spriteBatch.Draw(Main.clubs, new Rectangle((int)position.X, (int)position.Y, flipWidth, cardTexture.Height), selected ? color : Color.White);
                    break;
                case 3:
                    Main.spriteBatch.Draw(Main.diamonds, new Rectangle((int)position.X, (int)position.Y, flipWidth, cardTexture.Height), selected ? color : Color.White);
                    break;
                case 4:
                    Main.spriteBatch.Draw(Main.spades, new Rectangle((int)position.X, (int)position.Y, flipWidth, cardTexture.Height), selected ? color : Color.White);
                    break;
            }
        }
    }
}
