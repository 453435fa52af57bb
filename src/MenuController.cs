/*
 * Draws and hit-tests the game's menu screens, scaling everything from a fixed 811 by 634 layout
 * to the screen size. LoadButton sorts buttons by id into four fixed arrays: general, load, save
 * and skirmish map. The menu code set through SetMenuCode then picks which arrays Render and
 * CheckClickLocation walk, and each hit is pushed into the shared EventQue as the button's result
 * plus 8000. Scaling and overscan are baked into a button when it is loaded, and a later offset
 * change reaches only the buttons SkirmishPauseMenuButtonOffset refreshes. The array loops call
 * methods on every slot, so each slot must be filled first.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DarkForest
{
    public class MenuController
    {
        /// <summary>
        /// Default array of 25 slots, replaced outright by SetTextureList; GetMenuList hands back
        /// whichever array is current.
        /// </summary>
        Texture2D[] menuSprites = new Texture2D[25];

        Texture2D progressBar;
        /// <summary>
        /// source and loc are reused by RenderProgressBar on every call rather than built per
        /// frame.
        /// </summary>
        Rectangle source = new Rectangle();
        Rectangle loc = new Rectangle();

        Vector2 backgroundDimentions;//max scaling dimentions
        Vector2 backgroundStartPosition;//position of the drawing
        Vector2 backgroundEndPosition;//actual end position of drawing (i.e. the whole screen)
        Vector2 progressBarStartLocation;//drawing start location of the progress bar
        Vector2 progressBarSize;//secondary size of progress bar

        Rectangle backgroundDestinationRect;//used for drawing the background menu
        Rectangle progressbarDestinationRect;//destintion rectangle for drawing the progress bar
        Vector2 screenDimentions;//passed in screen size

        Vector2 overScanOffset;//fit to screen offsets

        /// <summary>
        /// UpdateDrawLocation overwrites this with screen size divided by backgroundDimentions, and
        /// SetOffsets overwrites it with the caller's value, so whichever ran last wins.
        /// </summary>
        Vector2 scalingOffset;//this is used from xna mediator to find scaling of image and buttons due to screen size

        /// <summary>
        /// Starts at 22; Render and CheckClickLocation act only on buttons whose menu code matches
        /// this, with menu codes 0, 7, 8, 10 and 11 given special handling.
        /// </summary>
        int menuCode = 22;

        /// <summary>
        /// Each count is the next free index in its array and only LoadButton raises it; nothing
        /// lowers it, so loading more buttons than an array holds throws.
        /// </summary>
        int menuCount = 0;
        int saveCount = 0;
        int loadCount = 0;
        int skirmishCount = 0;

        EventQue itemEventQue;

        /// <summary>
        /// Capacities are 86 general, 4 load, 4 save and 14 skirmish map buttons. RenderSaveButtons
        /// uses the fourth load button as the sprite for empty slots.
        /// </summary>
        Button[] menuButtons = new Button[86];
        Button[] loadButtons = new Button[4];
        Button[] saveButtons = new Button[4];
        Button[] skirmishMapButtons = new Button[14];

        Vector2[] saveButtonLocations;
        /// <summary>
        /// Scratch text and position reused by RenderSaveButtons for each slot label.
        /// </summary>
        String loadSave = " ";//used for fonts
        Vector2 fontPos = new Vector2(0, 0);

        /// <summary>
        /// Fixes the 811 by 634 design size and the progress bar's design rectangle, then derives
        /// scaling from the screen size. With a 1280 by 720 screen, scaling becomes about 1.578 by
        /// 1.136, and the bar lands at (157, 113) with a size of 316 by 57.
        /// </summary>
        public MenuController(float screenSizeX, float screenSizeY, EventQue que)
        {
            itemEventQue = que;
            screenDimentions.X = screenSizeX;
            screenDimentions.Y = screenSizeY;
            backgroundDimentions.X = 811;
            backgroundDimentions.Y = 634;
            progressBarStartLocation.X = 100;
            progressBarStartLocation.Y = 100;
            progressBarSize.X = 200;
            progressBarSize.Y = 50;
            saveButtonLocations = new Vector2[3];
            saveButtonLocations[0] = new Vector2(173, 220);
            saveButtonLocations[1] = new Vector2(173, 220);
            saveButtonLocations[2] = new Vector2(173, 220);

            backgroundStartPosition = new Vector2(0, 0);
            backgroundEndPosition = new Vector2(0, 0);
            scalingOffset = new Vector2(1, 1);
            overScanOffset = new Vector2(0, 0);
            // Runs after overScanOffset has been zeroed, so the first progress bar rectangle has
            // no overscan shift.
            UpdateDrawLocation(screenDimentions);
        }

        //scalingOffset is a dynamic ratio of the image & buttons positions due to screen size
        public void SetOffsets(Vector2 scaling, Vector2 overscan)
        {
            // Neither value is pushed into existing buttons or the progress bar rectangle. They
            // take effect for buttons loaded afterwards and on the next UpdateDrawLocation or
            // SkirmishPauseMenuButtonOffset, and a later UpdateDrawLocation replaces the scaling
            // set here.
            scalingOffset = scaling;
            overScanOffset = overscan;

        }

        public void SetTextureList(Texture2D[] textures)
        {
            // Keeps the caller's array reference, so later changes to that array show through
            // GetMenuList.
            menuSprites = textures;
        }


        public Texture2D[] GetMenuList()
        {
            return menuSprites;
        }

        /// <summary>
        /// Draws three save slots from loadButtons[0] to [2]. A slot value above -1 counts as
        /// filled: its button is drawn with a label 30 pixels right and 20 above, reading campaign
        /// or skirmish from the matching bool, followed by the value. A value of -1 or below is
        /// drawn with loadButtons[3]'s sprite and source at that slot's position.
        /// </summary>
        public void RenderSaveButtons(SpriteBatch spriteBatch, SpriteFont defaultFont, int slot1, int slot2, int slot3, bool slot1b, bool slot2b, bool slot3b, Vector2 cursorPos)
        {
            if (slot1 > -1)
            {
                // The hit test result is discarded; the test just runs before the draw.
                loadButtons[0].CheckClickLocation(cursorPos, true, false);
                spriteBatch.Draw(loadButtons[0].IsSprite, loadButtons[0].GetDrawLocation(), loadButtons[0].GetSourceLocation(), Color.White);

                fontPos.X = loadButtons[0].GetDrawLocation().X + 30;
                fontPos.Y = loadButtons[0].GetDrawLocation().Y - 20;

                if (slot1b)
                {
                    loadSave = " ";
                    loadSave = loadSave + slot1;
                    spriteBatch.DrawString(defaultFont, "Campaing - Level: " + loadSave, fontPos, Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
                }
                else
                {
                    loadSave = " ";
                    loadSave = loadSave + slot1;
                    spriteBatch.DrawString(defaultFont, "Skirmish - Level: " + loadSave, fontPos, Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
                }

            }
            else
            {
                // loadButtons[3] is shared by all three empty slots, so its active flag is set
                // again from this slot's own hit test just before each draw; a -1 result sets it
                // to true.
                if (loadButtons[0].CheckClickLocation(cursorPos, true, false) == -1)
                {
                    loadButtons[3].SetActive(true);
                }
                else
                {
                    loadButtons[3].SetActive(false);
                }

                // Position comes from the slot's own button, while sprite and source come from
                // loadButtons[3].
                spriteBatch.Draw(loadButtons[3].IsSprite, loadButtons[0].GetDrawLocation(), loadButtons[3].GetSourceLocation(), Color.White);
            }

            // Second slot, handled exactly as the first but with loadButtons[1] and slot2b.
            if (slot2 > -1)
            {
                loadButtons[1].CheckClickLocation(cursorPos, true, false);
                spriteBatch.Draw(loadButtons[1].IsSprite, loadButtons[1].GetDrawLocation(), loadButtons[1].GetSourceLocation(), Color.White);

                fontPos.X = loadButtons[1].GetDrawLocation().X + 30;
                fontPos.Y = loadButtons[1].GetDrawLocation().Y - 20;

                if (slot2b)
                {
                    loadSave = " ";
                    loadSave = loadSave + slot2;
                    spriteBatch.DrawString(defaultFont, "Campaing - Level: " + loadSave, fontPos, Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
                }
                else
                {
                    loadSave = " ";
                    loadSave = loadSave + slot2;
                    spriteBatch.DrawString(defaultFont, "Skirmish - Level: " + loadSave, fontPos, Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
                }
            }
            else
            {
                if (loadButtons[1].CheckClickLocation(cursorPos, true, false) == -1)
                {
                    loadButtons[3].SetActive(true);
                }
                else
                {
                    loadButtons[3].SetActive(false);
                }

                spriteBatch.Draw(loadButtons[3].IsSprite, loadButtons[1].GetDrawLocation(), loadButtons[3].GetSourceLocation(), Color.White);
            }

            // Third slot, handled the same way with loadButtons[2] and slot3b.
            if (slot3 > -1)
            {
                loadButtons[2].CheckClickLocation(cursorPos, true, false);
                spriteBatch.Draw(loadButtons[2].IsSprite, loadButtons[2].GetDrawLocation(), loadButtons[2].GetSourceLocation(), Color.White);

                fontPos.X = loadButtons[2].GetDrawLocation().X + 30;
                fontPos.Y = loadButtons[2].GetDrawLocation().Y - 20;

                if (slot3b)
                {
                    loadSave = " ";
                    loadSave = loadSave + slot3;
                    spriteBatch.DrawString(defaultFont, "Campaing - Level: " + loadSave, fontPos, Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
                }
                else
                {
                    loadSave = " ";
                    loadSave = loadSave + slot3;
                    spriteBatch.DrawString(defaultFont, "Skirmish - Level: " + loadSave, fontPos, Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
                }
            }
            else
            {
                if (loadButtons[2].CheckClickLocation(cursorPos, true, false) == -1)
                {
                    loadButtons[3].SetActive(true);
                }
                else
                {
                    loadButtons[3].SetActive(false);
                }

                spriteBatch.Draw(loadButtons[3].IsSprite, loadButtons[2].GetDrawLocation(), loadButtons[3].GetSourceLocation(), Color.White);
            }

        }


        /// <summary>
        /// Builds a button at its design position and files it by bID. bID 7 or less (negatives
        /// included), 16 to 20, or above 35 go to menuButtons; 8 to 11 go to loadButtons; 12 to 15
        /// to saveButtons; 21 to 35 to skirmishMapButtons. For example, bID 10 lands in loadButtons
        /// and bID 36 in menuButtons. The menuCode parameter hides the field and is only handed to
        /// the button.
        /// </summary>
        public void LoadButton(int menuCode, int bID, Vector2 position, Texture2D texture)
        {

            Button tempItem = new Button(menuCode, bID, position, texture, null);

            // The draw location is computed once here, from whatever offsets are current at load
            // time.
            tempItem.UpdateDrawLocation(scalingOffset, overScanOffset);
            if (bID <= 7 || (bID >= 16 && bID <= 20) || bID > 35)
            {
                menuButtons[menuCount] = tempItem;
                menuCount++;
            }
            else if (bID <= 11)
            {
                loadButtons[loadCount] = tempItem;
                loadCount++;
            }
            else if (bID <= 15)
            {
                saveButtons[saveCount] = tempItem;
                saveCount++;
            }
            else if (bID <= 35)
            {
                skirmishMapButtons[skirmishCount] = tempItem;
                skirmishCount++;
            }
        }

        /// <summary>
        /// Rearranges pause buttons for campaign or skirmish play, and can be called again to
        /// switch back. Codes 5 and 7 on menu 5 move between menu code 5 (campaign) and -2
        /// (skirmish), and code 5 on menu 3 moves between 3 and -1. A button moved to -1 or -2
        /// drops out of Render and CheckClickLocation unless the menu code is set to that value. On
        /// menu 3, codes 36, 37 and 4 are stacked 80 pixels apart, starting at Y 360 in campaign
        /// and 280 in skirmish.
        /// </summary>
        public void SkirmishPauseMenuButtonOffset(bool campaign)
        {
            for (int i = 0; i < menuButtons.Length; i++)
            {
                // A code 5 button on menu 5 or -2 stays within that pair, so the later code 5
                // branch, which looks for 3 or -1, never catches the same button.
                if (menuButtons[i].GetButtonCode() == 5)
                {
                    if (menuButtons[i].GetMenuCode() == 5 || menuButtons[i].GetMenuCode() == -2)
                    {
                        if (campaign == false)
                        {
                            menuButtons[i].OverRideMenuCode(-2);
                        }
                        else
                        {
                            menuButtons[i].OverRideMenuCode(5);
                        }
                        // Recomputes the draw location with the current scaling and overscan after
                        // the change.
                        menuButtons[i].UpdateDrawLocation(scalingOffset, overScanOffset);
                    }
                }

                if (menuButtons[i].GetButtonCode() == 7)
                {
                    if (menuButtons[i].GetMenuCode() == 5 || menuButtons[i].GetMenuCode() == -2)
                    {
                        if (campaign == false)
                        {
                            menuButtons[i].OverRideMenuCode(-2);
                        }
                        else
                        {
                            menuButtons[i].OverRideMenuCode(5);
                        }
                        menuButtons[i].UpdateDrawLocation(scalingOffset, overScanOffset);
                    }
                }
                // This if/else chain is separate from the two ifs above, so a code 5 button is
                // tested by both the earlier block and the final branch.
                if (menuButtons[i].GetButtonCode() == 36)
                {
                    if (menuButtons[i].GetMenuCode() == 3)
                    {
                        if (campaign == false)
                        {
                            menuButtons[i].OverRidePositionY(280);
                        }
                        else
                        {
                            menuButtons[i].OverRidePositionY(360);
                        }
                        menuButtons[i].UpdateDrawLocation(scalingOffset, overScanOffset);
                    }
                }
                //Resume
                else if (menuButtons[i].GetButtonCode() == 37)
                {
                    if (menuButtons[i].GetMenuCode() == 3)
                    {
                        if (campaign == false)
                        {
                            menuButtons[i].OverRidePositionY(360);
                        }
                        else
                        {
                            menuButtons[i].OverRidePositionY(440);
                        }
                        menuButtons[i].UpdateDrawLocation(scalingOffset, overScanOffset);
                    }
                }//Return to Title
                else if (menuButtons[i].GetButtonCode() == 4)
                {
                    if (menuButtons[i].GetMenuCode() == 3)
                    {
                        if (campaign == false)
                        {
                            menuButtons[i].OverRidePositionY(440);
                        }
                        else
                        {
                            menuButtons[i].OverRidePositionY(520);
                        }
                        menuButtons[i].UpdateDrawLocation(scalingOffset, overScanOffset);
                    }
                }//Back
                else if (menuButtons[i].GetButtonCode() == 5)
                {
                    if (menuButtons[i].GetMenuCode() == 3 || menuButtons[i].GetMenuCode() == -1)
                    {
                        if (campaign == false)
                        {
                            menuButtons[i].OverRideMenuCode(-1);
                        }
                        else
                        {
                            menuButtons[i].OverRideMenuCode(3);
                        }
                        menuButtons[i].UpdateDrawLocation(scalingOffset, overScanOffset);
                    }
                }
            }
        }

        /// <summary>
        /// Update Draw Location updates the draw location of the background image and the progress bar
        /// </summary>

        public void UpdateDrawLocation(Vector2 dimentions)
        {

            // The background is stretched from (0,0) to the full dimensions. Scaling is worked out
            // per axis against the design size, so aspect ratio is not kept.
            backgroundEndPosition.Y = dimentions.Y;
            backgroundEndPosition.X = dimentions.X;
            scalingOffset.X = dimentions.X / backgroundDimentions.X;
            scalingOffset.Y = dimentions.Y / backgroundDimentions.Y;


            // Position is truncated after scaling and the overscan shift, while size is rounded
            // up. For example, 200 × 1.5783 = 315.66 becomes 316, so the bar never comes out
            // smaller than its scaled size.
            progressbarDestinationRect = new Rectangle((int)(progressBarStartLocation.X * scalingOffset.X + overScanOffset.X), (int)(progressBarStartLocation.Y * scalingOffset.Y + overScanOffset.Y), (int)Math.Ceiling(progressBarSize.X * scalingOffset.X), (int)Math.Ceiling(progressBarSize.Y * scalingOffset.Y));
            backgroundDestinationRect = new Rectangle((int)backgroundStartPosition.X, (int)backgroundStartPosition.Y, (int)backgroundEndPosition.X, (int)backgroundEndPosition.Y);
        }


        /// <summary>
        /// Gets the updated menu calculated locations
        /// </summary>
        /// <returns>Draw locations</returns>
        public Rectangle GetDrawLocation()
        {
            // Returns the background rectangle from the last UpdateDrawLocation, not a button
            // location.
            return backgroundDestinationRect;
        }

        /// <summary>
        /// Checks the Menu Buttons for an active button derived from the cursor's position
        /// </summary>
        /// <param name="cursorPos">cursor position</param>
        public void CheckClickLocation(Vector2 cursorPos, bool isTrial)
        {
            // Each hit queues the button's result plus 8000, so a result of 3 is queued as 8003.
            // Menus 0 and 10 return after their own loop. Menus 7, 8 and 11 check their own array
            // and then fall into the general loop below, so menuButtons with those codes are
            // tested too.
            if (menuCode == 0)
            {
                for (int i = 0; i < menuButtons.Length; i++)
                {
                    if (menuButtons[i].GetMenuCode() == menuCode)
                    {
                        // Button 17 is tested only outside trial mode. Buttons with code -1 are
                        // never tested, so they can be shown but never produce an event.
                        if (menuButtons[i].GetButtonCode() == 17 && isTrial == false)
                        {

                            int clickResult = menuButtons[i].CheckClickLocation(cursorPos, false, false);
                            if (clickResult > -1)
                            {
                                clickResult = clickResult + 8000;
                                itemEventQue.AddItem(clickResult);
                            }
                        }
                        else if (menuButtons[i].GetButtonCode() != 17 && menuButtons[i].GetButtonCode() != -1)
                        {
                            int clickResult = menuButtons[i].CheckClickLocation(cursorPos, false, false);
                            if (clickResult > -1)
                            {
                                clickResult = clickResult + 8000;
                                itemEventQue.AddItem(clickResult);
                            }
                        }

                    }
                }
                return;
            }
            else if (menuCode == 7)
            {
                // All four load buttons are checked, loadButtons[3] included when its menu code is
                // 7.
                for (int i = 0; i < loadButtons.Length; i++)
                {
                    if (loadButtons[i].GetMenuCode() == menuCode)
                    {
                        int clickResult = loadButtons[i].CheckClickLocation(cursorPos, false, false);
                        if (clickResult > -1)
                        {
                            clickResult = clickResult + 8000;
                            itemEventQue.AddItem(clickResult);
                        }


                    }
                }
            }
            else if (menuCode == 8)
            {
                for (int i = 0; i < saveButtons.Length; i++)
                {
                    if (saveButtons[i].GetMenuCode() == menuCode)
                    {
                        int clickResult = saveButtons[i].CheckClickLocation(cursorPos, false, false);
                        if (clickResult > -1)
                        {
                            clickResult = clickResult + 8000;
                            itemEventQue.AddItem(clickResult);
                        }


                    }
                }
            }
            else if (menuCode == 10)
            {
                for (int i = 0; i < menuButtons.Length; i++)
                {
                    if (menuButtons[i].GetMenuCode() == menuCode)
                    {
                        // Same rule as menu 0, with button 19 in place of 17.
                        if (menuButtons[i].GetButtonCode() == 19 && isTrial == false)
                        {
                            int clickResult = menuButtons[i].CheckClickLocation(cursorPos, false, false);
                            if (clickResult > -1)
                            {
                                clickResult = clickResult + 8000;
                                itemEventQue.AddItem(clickResult);
                            }
                        }
                        else if (menuButtons[i].GetButtonCode() != -1 && menuButtons[i].GetButtonCode() != 19)
                        {
                            int clickResult = menuButtons[i].CheckClickLocation(cursorPos, false, false);
                            if (clickResult > -1)
                            {
                                clickResult = clickResult + 8000;
                                itemEventQue.AddItem(clickResult);
                            }
                        }
                    }
                }
                return;
            }
            else if (menuCode == 11)
            {

                for (int i = 0; i < skirmishMapButtons.Length; i++)
                {
                    if (skirmishMapButtons[i].GetMenuCode() == menuCode)
                    {
                        // Skirmish map buttons are hit-tested with flags (true, true), unlike
                        // every other menu here.
                        int clickResult = skirmishMapButtons[i].CheckClickLocation(cursorPos, true, true);
                        if (clickResult > -1)
                        {
                            clickResult = clickResult + 8000;
                            itemEventQue.AddItem(clickResult);
                        }
                    }
                }


            }

            // General loop, reached by every menu code that did not return above.
            for (int i = 0; i < menuButtons.Length; i++)
            {
                if (menuButtons[i].GetMenuCode() == menuCode)
                {

                    int clickResult = menuButtons[i].CheckClickLocation(cursorPos, false, false);
                    if (clickResult > -1)
                    {
                        clickResult = clickResult + 8000;
                        itemEventQue.AddItem(clickResult);
                    }
                }
            }


        }

        /// <summary>
        /// Takes effect on the next Render or CheckClickLocation call; the value is not
        /// range-checked.
        /// </summary>
        public void SetMenuCode(int c)
        {
            menuCode = c;
        }

        public void LoadProgressBar(Texture2D tex)
        {
            progressBar = tex;
        }

        /// <summary>
        /// RenderProgressBar - renders a generic progress bar
        /// </summary>
        /// <param name="spriteBatch">used for rendering</param>
        /// <param name="value">0 - 100 in % of the progress bar</param>
        public void RenderProgressBar(SpriteBatch spriteBatch, int value)
        {
            // Crops the texture from its left edge to value percent of the bar's scaled width,
            // then draws into a destination of the same width so the filled part is not squeezed.
            // Source height is the scaled screen height, so the texture is read in screen-sized
            // pixels.
            source.X = 0;
            source.Y = 0;
            source.Height = progressbarDestinationRect.Height;
            // Divides before multiplying and then truncates: with width 316, value 33 gives
            // 104.28, so 104; value 50 gives 158; value 0 gives 0.
            source.Width = (int)(((float)(progressbarDestinationRect.Width) / 100) * value);
            loc = progressbarDestinationRect;
            loc.Width = source.Width;
            spriteBatch.Draw(progressBar, loc, source, Color.White);
        }

        /// <summary>
        /// Renders the currently active menu buttons
        /// </summary>
        /// <param name="spriteBatch">sprite batch to add the sprite buttons</param>
        /// <param name="cursorPos">the cursor position used for Button active calculation</param>
        public void Render(SpriteBatch spriteBatch, Vector2 cursorPos, bool isTrial)
        {

            // Menu 11 draws every skirmish map button, whatever its own menu code, with no hit
            // test. It then falls through and also draws the menuButtons assigned to menu 11.
            // Menus 0 and 10 return after their own loop.
            if (menuCode == 11)
            {
                //render skirmish button menu
                for (int i = 0; i < skirmishMapButtons.Length; i++)
                {

                    spriteBatch.Draw(skirmishMapButtons[i].IsSprite, skirmishMapButtons[i].GetDrawLocation(), skirmishMapButtons[i].GetSourceLocation(), Color.White);
                }
            }
            else if (menuCode == 0)
            {
                for (int i = 0; i < menuButtons.Length; i++)
                {
                    if (menuButtons[i].GetMenuCode() == menuCode)
                    {
                        // Outside trial, button 17 is drawn and code -1 buttons are hidden; in
                        // trial it is the other way round, so code -1 buttons take 17's place. The
                        // code -1 buttons get no hit test.
                        if (menuButtons[i].GetButtonCode() == 17 && isTrial == false)
                        {
                            // The hit test runs with its first flag true, unlike in
                            // CheckClickLocation, and its result is thrown away before drawing.
                            menuButtons[i].CheckClickLocation(cursorPos, true, false);
                            spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                        }
                        else if (menuButtons[i].GetButtonCode() == -1 && isTrial != false)
                        {
                            spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                        }
                        else if (menuButtons[i].GetButtonCode() != 17 && menuButtons[i].GetButtonCode() != -1)
                        {
                            menuButtons[i].CheckClickLocation(cursorPos, true, false);
                            spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                        }
                    }
                }
                return;

            }
            else if (menuCode == 10)
            {
                for (int i = 0; i < menuButtons.Length; i++)
                {
                    if (menuButtons[i].GetMenuCode() == menuCode)
                    {
                        // Same rule as menu 0, with button 19 in place of 17.
                        if (menuButtons[i].GetButtonCode() == 19 && isTrial == false)
                        {
                            menuButtons[i].CheckClickLocation(cursorPos, true, false);
                            spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                        }
                        else if (menuButtons[i].GetButtonCode() == -1 && isTrial != false)
                        {
                            spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                        }
                        else if (menuButtons[i].GetButtonCode() != -1 && menuButtons[i].GetButtonCode() != 19)
                        {
                            menuButtons[i].CheckClickLocation(cursorPos, true, false);
                            spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                        }
                    }
                }
                return;

            }

            // Every other menu code draws its matching menuButtons, running each one's hit test
            // first.
            for (int i = 0; i < menuButtons.Length; i++)
            {
                if (menuButtons[i].GetMenuCode() == menuCode)
                {
                    menuButtons[i].CheckClickLocation(cursorPos, true, false);
                    spriteBatch.Draw(menuButtons[i].IsSprite, menuButtons[i].GetDrawLocation(), menuButtons[i].GetSourceLocation(), Color.White);
                }
            }


        }




    }
}
