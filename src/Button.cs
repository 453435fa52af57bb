using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DarkForest
{
    /// <summary>
    /// One menu button: its menu code, button code, position in MenuController's 811 x 634
    /// reference space and a sprite of two frames side by side, the left one for the idle state
    /// and the right one for the active state.
    /// </summary>
    public class Button
    {
        int menuCode;
        int buttonCode;
        bool isActive;

        Vector2 position;//reference position
        Texture2D sprite;

        Rectangle drawLocation;//scaled screen rectangle
        Rectangle sourceLocation;//frame of the sprite

        /// <param name="menu">menu the button belongs to</param>
        /// <param name="code">code a click returns</param>
        /// <param name="pos">position in the reference space</param>
        /// <param name="texture">two frame sprite</param>
        /// <param name="tag">the caller's own data for the button, null for none</param>
        public Button(int menu, int code, Vector2 pos, Texture2D texture, object tag)
        {
            menuCode = menu;
            buttonCode = code;
            position = pos;
            sprite = texture;
            isActive = false;
            sourceLocation = new Rectangle(0, 0, sprite.Width / 2, sprite.Height);
        }

        public Texture2D IsSprite
        {
            get { return sprite; }
        }

        /// <summary>
        /// Scales the reference position and the frame size onto the screen: position truncated,
        /// size rounded up, as MenuController does for its progress bar.
        /// </summary>
        public void UpdateDrawLocation(Vector2 scaling, Vector2 overscan)
        {
            drawLocation = new Rectangle((int)(position.X * scaling.X + overscan.X), (int)(position.Y * scaling.Y + overscan.Y), (int)Math.Ceiling(sourceLocation.Width * scaling.X), (int)Math.Ceiling(sourceLocation.Height * scaling.Y));
        }

        /// <summary>
        /// Returns the button code when the cursor is on the button, else -1.
        /// </summary>
        /// <param name="setActive">the active state follows the hit, as a hover check</param>
        /// <param name="isSelection">the button shows a choice and gets no hover check, so the
        /// state a click leaves stays until the next click</param>
        public int CheckClickLocation(Vector2 cursorPos, bool setActive, bool isSelection)
        {
            bool hit = drawLocation.Contains((int)cursorPos.X, (int)cursorPos.Y);

            if (setActive)
            {
                isActive = hit;
            }

            if (hit)
            {
                return buttonCode;
            }

            return -1;
        }

        public Rectangle GetDrawLocation()
        {
            return drawLocation;
        }

        public Rectangle GetSourceLocation()
        {
            sourceLocation.X = isActive ? sourceLocation.Width : 0;
            return sourceLocation;
        }

        public void SetActive(bool active)
        {
            isActive = active;
        }

        public int GetButtonCode()
        {
            return buttonCode;
        }

        public int GetMenuCode()
        {
            return menuCode;
        }

        /// <summary>
        /// Moves the button to another menu; the caller then calls UpdateDrawLocation.
        /// </summary>
        public void OverRideMenuCode(int menu)
        {
            menuCode = menu;
        }

        /// <summary>
        /// Sets the reference Y; the caller then calls UpdateDrawLocation.
        /// </summary>
        public void OverRidePositionY(float y)
        {
            position.Y = y;
        }
    }
}
