using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace DarkForest.Tests
{
    [Collection("Game")]
    public class MenuControllerTests
    {
        readonly Texture2D sprite;//two 50 x 20 frames

        public MenuControllerTests(GameFixture fixture)
        {
            sprite = fixture.Texture(100, 20);
        }

        /// <summary>
        /// Loads the given buttons as (menu, code, x, y), then fills each array up with buttons on
        /// menu 99, as Render and CheckClickLocation need every slot filled.
        /// </summary>
        MenuController Menus(EventQue que, params int[][] buttons)
        {
            MenuController menus = new MenuController(811, 634, que);
            int[] counts = { 86, 4, 4, 14 };
            foreach (int[] b in buttons)
            {
                menus.LoadButton(b[0], b[1], new Vector2(b[2], b[3]), sprite);
                counts[b[1] >= 8 && b[1] <= 11 ? 1 : b[1] >= 12 && b[1] <= 15 ? 2 : b[1] >= 21 && b[1] <= 35 ? 3 : 0]--;
            }
            int[] fillers = { 0, 8, 12, 21 };
            for (int a = 0; a < 4; a++)
            {
                for (int i = 0; i < counts[a]; i++)
                {
                    menus.LoadButton(99, fillers[a], Vector2.Zero, sprite);
                }
            }
            return menus;
        }

        static List<int> Click(MenuController menus, EventQue que, int menu, int x, int y, bool isTrial)
        {
            menus.SetMenuCode(menu);
            menus.CheckClickLocation(new Vector2(x, y), isTrial);
            List<int> items = new List<int>();
            for (int item = que.GetItem(); item != -1; item = que.GetItem())
            {
                items.Add(item);
            }
            return items;
        }

        [Fact]
        public void LoadButtonRoutesIdsToTheArrayTheirMenuAnswersFrom()
        {
            EventQue que = new EventQue();
            MenuController menus = Menus(que, new[] { 7, 10, 100, 100 }, new[] { 8, 13, 100, 200 },
                new[] { 11, 25, 100, 300 }, new[] { 3, 18, 100, 400 }, new[] { 3, 9, 300, 400 });

            Assert.Equal(new[] { 8010 }, Click(menus, que, 7, 110, 110, true));
            Assert.Equal(new[] { 8013 }, Click(menus, que, 8, 110, 210, true));
            Assert.Equal(new[] { 8025 }, Click(menus, que, 11, 110, 310, true));
            Assert.Equal(new[] { 8018 }, Click(menus, que, 3, 110, 410, true));
            Assert.Empty(Click(menus, que, 3, 310, 410, true));
            Assert.Empty(Click(menus, que, 3, 200, 410, true));
        }

        [Fact]
        public void FullVersionButtonsAnswerOnlyOutsideTrial()
        {
            EventQue que = new EventQue();
            MenuController menus = Menus(que, new[] { 0, 17, 100, 100 }, new[] { 0, -1, 100, 100 },
                new[] { 10, 19, 100, 100 }, new[] { 10, -1, 100, 100 }, new[] { 10, 5, 100, 200 });

            Assert.Empty(Click(menus, que, 0, 110, 110, true));
            Assert.Equal(new[] { 8017 }, Click(menus, que, 0, 110, 110, false));
            Assert.Empty(Click(menus, que, 10, 110, 110, true));
            Assert.Equal(new[] { 8019 }, Click(menus, que, 10, 110, 110, false));
            Assert.Equal(new[] { 8005 }, Click(menus, que, 10, 110, 210, true));
        }

        [Fact]
        public void SkirmishPauseMenuButtonOffsetSwitchesEitherWayRepeatably()
        {
            EventQue que = new EventQue();
            MenuController menus = Menus(que, new[] { 5, 7, 100, 100 }, new[] { 5, 5, 100, 200 },
                new[] { 3, 5, 100, 280 }, new[] { 3, 36, 100, 360 }, new[] { 3, 37, 100, 440 }, new[] { 3, 4, 100, 520 });

            foreach (bool campaign in new[] { false, false, true, true, false })
            {
                menus.SkirmishPauseMenuButtonOffset(campaign);
                int[] pause = campaign ? new[] { 8005, 8036, 8037, 8004 } : new[] { 8036, 8037, 8004, -1 };
                for (int i = 0; i < 4; i++)
                {
                    Assert.Equal(pause[i] == -1 ? new int[0] : new[] { pause[i] }, Click(menus, que, 3, 110, 290 + 80 * i, true));
                }
                Assert.Equal(campaign ? new[] { 8007 } : new int[0], Click(menus, que, 5, 110, 110, true));
                Assert.Equal(campaign ? new[] { 8005 } : new int[0], Click(menus, que, 5, 110, 210, true));
            }
        }
    }
}
