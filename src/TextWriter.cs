/*
 * Collects typed text from keyboard snapshots. grabKeys compares Main.ks with Main.oks, so it must
 * run once per frame after Main refreshes input, turning new presses of letters, space and
 * backspace into edits of s.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Quararo
{
    public class TextWriter
    {
        /// <summary>
        /// The typed text; grabKeys appends to and trims it in place.
        /// </summary>
        public string s = "";
        /// <summary>
        /// When false, grabKeys ignores every key, backspace included.
        /// </summary>
        public bool active = true;
        /// <summary>
        /// Upper bound on s.Length. A string already at the cap takes no new letters, though
        /// backspace still works.
        /// </summary>
        public int maxChar = 15;
        public TextWriter()
        {

        }

        public void grabKeys()
        {
            // Backspace removes one character per press, not per held frame, and does nothing on
            // an empty string.
            if (Main.ks.IsKeyDown(Keys.Back) && Main.oks.IsKeyUp(Keys.Back) && active)
                if (s.Length > 0)
                    s = s.Remove(s.Length - 1);
            // The cap is checked once before all letters; if several new keys land in the same
            // frame near the cap, the string is cut back to maxChar after them.
            if (s.Length < maxChar && active)
            {
                // Only LeftShift gives capitals; right shift and caps lock are not read. Letters
                // pressed in the same frame are appended in A-to-Z order, not in the order they
                // were pressed.
                if (Main.ks.IsKeyDown(Keys.A) && Main.oks.IsKeyUp(Keys.A)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "A"; } else { s = s + "a"; } }
                if (Main.ks.IsKeyDown(Keys.B) && Main.oks.IsKeyUp(Keys.B)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "B"; } else { s = s + "b"; } }
                if (Main.ks.IsKeyDown(Keys.C) && Main.oks.IsKeyUp(Keys.C)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "C"; } else { s = s + "c"; } }
                if (Main.ks.IsKeyDown(Keys.D) && Main.oks.IsKeyUp(Keys.D)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "D"; } else { s = s + "d"; } }
                if (Main.ks.IsKeyDown(Keys.E) && Main.oks.IsKeyUp(Keys.E)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "E"; } else { s = s + "e"; } }
                if (Main.ks.IsKeyDown(Keys.F) && Main.oks.IsKeyUp(Keys.F)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "F"; } else { s = s + "f"; } }
                if (Main.ks.IsKeyDown(Keys.G) && Main.oks.IsKeyUp(Keys.G)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "G"; } else { s = s + "g"; } }
                if (Main.ks.IsKeyDown(Keys.H) && Main.oks.IsKeyUp(Keys.H)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "H"; } else { s = s + "h"; } }
                if (Main.ks.IsKeyDown(Keys.I) && Main.oks.IsKeyUp(Keys.I)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "I"; } else { s = s + "i"; } }
                if (Main.ks.IsKeyDown(Keys.J) && Main.oks.IsKeyUp(Keys.J)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "J"; } else { s = s + "j"; } }
                if (Main.ks.IsKeyDown(Keys.K) && Main.oks.IsKeyUp(Keys.K)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "K"; } else { s = s + "k"; } }
                if (Main.ks.IsKeyDown(Keys.L) && Main.oks.IsKeyUp(Keys.L)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "L"; } else { s = s + "l"; } }
                if (Main.ks.IsKeyDown(Keys.M) && Main.oks.IsKeyUp(Keys.M)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "M"; } else { s = s + "m"; } }
                if (Main.ks.IsKeyDown(Keys.N) && Main.oks.IsKeyUp(Keys.N)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "N"; } else { s = s + "n"; } }
                if (Main.ks.IsKeyDown(Keys.O) && Main.oks.IsKeyUp(Keys.O)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "O"; } else { s = s + "o"; } }
                if (Main.ks.IsKeyDown(Keys.P) && Main.oks.IsKeyUp(Keys.P)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "P"; } else { s = s + "p"; } }
                if (Main.ks.IsKeyDown(Keys.Q) && Main.oks.IsKeyUp(Keys.Q)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "Q"; } else { s = s + "q"; } }
                if (Main.ks.IsKeyDown(Keys.R) && Main.oks.IsKeyUp(Keys.R)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "R"; } else { s = s + "r"; } }
                if (Main.ks.IsKeyDown(Keys.S) && Main.oks.IsKeyUp(Keys.S)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "S"; } else { s = s + "s"; } }
                if (Main.ks.IsKeyDown(Keys.T) && Main.oks.IsKeyUp(Keys.T)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "T"; } else { s = s + "t"; } }
                if (Main.ks.IsKeyDown(Keys.U) && Main.oks.IsKeyUp(Keys.U)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "U"; } else { s = s + "u"; } }
                if (Main.ks.IsKeyDown(Keys.V) && Main.oks.IsKeyUp(Keys.V)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "V"; } else { s = s + "v"; } }
                if (Main.ks.IsKeyDown(Keys.W) && Main.oks.IsKeyUp(Keys.W)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "W"; } else { s = s + "w"; } }
                if (Main.ks.IsKeyDown(Keys.X) && Main.oks.IsKeyUp(Keys.X)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "X"; } else { s = s + "x"; } }
                if (Main.ks.IsKeyDown(Keys.Y) && Main.oks.IsKeyUp(Keys.Y)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "Y"; } else { s = s + "y"; } }
                if (Main.ks.IsKeyDown(Keys.Z) && Main.oks.IsKeyUp(Keys.Z)) { if (Main.ks.IsKeyDown(Keys.LeftShift)) { s = s + "Z"; } else { s = s + "z"; } }
                // Space is the only non-letter accepted; digits and punctuation are ignored.
                if (Main.ks.IsKeyDown(Keys.Space) && Main.oks.IsKeyUp(Keys.Space)) { s = s + " "; }
                // Example: with maxChar 15 and 14 characters typed, pressing A and B in one frame
                // gives 16 characters, cut back to 15, so the b is lost.
                if (s.Length > maxChar) { s = s.Substring(0, maxChar); }
            }
        }
        public string getText() {
            return "";
        }
    }
}
