/*
 * Represents one shop entry with a price, name, description, texture and callback. Each call to
 * updateAndDraw slides it horizontally toward destinationX, sets its brightness by distance from x
 * 195 and draws it. purchase runs the callback, marks the item bought and deducts the price from
 * Info.totalMoney.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class StoreItem
    {
        public int price;
        public Vector2 position;
        public Texture2D texture;
        public string itemName;
        public string itemDescription;
        public bool firstFrameCut;

        public int destinationX;

        public float alpha = 1;
        public bool purchased;

        public Action<bool> action;

        /// <summary>
        /// index picks the slot: x = 195 + 50 × index on the row at y 175. destinationX starts at
        /// that slot, so the item rests until destinationX is changed. hook gives the initial
        /// purchased state.
        /// </summary>
        public StoreItem(string itemName, string itemDescription,Texture2D texture, int price, Action<bool> a, bool hook, bool firstFrameCut, int index) //shop menu item
        {
            this.itemName = itemName;
            this.itemDescription = itemDescription;
            this.texture = texture;
            this.price = price;
            this.firstFrameCut = firstFrameCut;
            position.Y = 175;
            position.X = 195 + (index * 50);
            destinationX = (int)(this.position.X);
            action = a;
            purchased = hook;
        }

        public void updateAndDraw(float cover)
        {
            // Brightness is 18 divided by the distance from x 195: x 213 gives 1, 245 gives 0.36,
            // and 295 gives 0.18.
            alpha = 18 / Math.Abs(195 - position.X);

            // Moves a third of the remaining gap per call, for example 300 → 266.7 → 244.4 toward
            // 200. The item approaches but does not land exactly on destinationX.
            if (position.X > destinationX)
                position.X -= (Math.Abs(destinationX - position.X) / 3);
            if (position.X < destinationX)
                position.X += (Math.Abs(destinationX - position.X) / 3);

            if (firstFrameCut)
            {
                // Draws only the 20 by 25 region at the top-left of the texture. cover dims the
                // item, from fully shown at 0 to invisible at 1.
                Main.spriteBatch.Draw
                            (texture, this.position,
                            new Rectangle(0,0,20,25), Color.White * alpha * (1 - cover));
            }
            else
            {
                Main.spriteBatch.Draw
                            (texture, this.position, Color.White * alpha * (1 - cover));
            }
        }

        public void purchase()
        {
            // The callback receives true before purchased is set and the price is taken from the
            // shared money total.
            action(true);
            purchased = true;
            Info.totalMoney -= price;
        }

        
    }
}
