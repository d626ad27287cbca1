/*
 * Exercises the GridMenu, ListWindow and ScrollableWindow demos. A tap on a list is played as a
 * Ui.Drag whose start and end points are equal, and a drag can run a check while the finger is
 * still down. Some checks read real screen pixels through Ui.Pixel after forcing a repaint. Others
 * count list items or compare the text of the message box a selection raises.
 */
using System.Drawing;
using System.Linq;
using MeizuSDK.Presentation;
using Xunit;

namespace Demo.Tests
{
    public class ListsTests
    {
        [Fact]
        public void GridMenuOpensAndClosesOnItsButtonAndAPickSaysWhichItem()
        {
            // The GridMenu opens and closes on the same button, and its bottom edge must sit
            // exactly on the toolbar's top. Picking 菜单项3 reports id 1003 and closes the menu.
            // Sending command 1 to the window afterwards must not raise a message box.
            Ui.Run(
                Ui.Open<GridMenuWindow>(),
                Ui.Press("Open GridMenu"),
                Ui.Do(() => Assert.True(new[] { "菜单项1", "菜单项2", "菜单项3", "菜单项4" }.All(Ui.Shows))),
                Ui.Do(() => Assert.Equal(Ui.Find<ToolBar>(Ui.Window<GridMenuWindow>()).Top, Ui.Find<GridMenu>(Ui.Window<GridMenuWindow>()).Bottom)),
                Ui.Press("Open GridMenu"),
                Ui.Do(() => Assert.False(Ui.Shows("菜单项1"))),
                Ui.Press("Open GridMenu"),
                Ui.Press("菜单项3"),
                Ui.Expect("您点击了ID为[1003]的菜单项[菜单项3]。"),
                Ui.Do(() => Assert.False(Ui.Shows("菜单项3"))),
                Ui.Do(() => Ui.Command(Ui.Window<GridMenuWindow>(), 1)),
                Ui.Do(() => Assert.Null(Ui.Window<MessageBox>())));
        }

        [Fact]
        public void ListFillsBehindABusyPopupScrollsByDraggingAndATapSelects()
        {
            // Kept from the Do that finds the list so that the later drags can use it.
            ListBox list = null;
            // The "请稍候..." popup appears and then goes while 1200 items are added. The first drag,
            // from y 80 to y 85, holds the finger down while pixel (200, 75) must show the
            // LightSkyBlue highlight, and lifting it selects item 1. The second drag moves 280
            // pixels up, which scrolls the list, so no message box may follow. A tap at y 10 then
            // hits item 4, the top row after the scroll.
            Ui.Run(
                Ui.Open<ListWindow>(),
                Ui.Until(() => Ui.Shows("请稍候...")),
                Ui.Until(() => !Ui.Shows("请稍候...")),
                Ui.Do(() => Assert.Equal(1200, (list = Ui.Find<ListBox>(Ui.Window<ListWindow>())).Items.Count)),
                Ui.Do(() => Ui.Drag(list, 10, 80, 12, 85, () => Assert.Equal(Color.LightSkyBlue.ToArgb(), Ui.Pixel(list, 200, 75).ToArgb()))),
                Ui.Expect(" 用户选择了第1项【测试数据_^&*#$%$#%<>?|+_2】"),
                Ui.Do(() => Ui.Drag(list, 10, 300, 10, 20, () => Assert.Equal(Color.White.ToArgb(), Ui.Pixel(list, 200, 5).ToArgb()))),
                Ui.Do(() => Assert.Null(Ui.Window<MessageBox>())),
                Ui.Do(() => Ui.Drag(list, 10, 10, 10, 10)),
                Ui.Expect(" 用户选择了第4项【测试数据_^&*#$%$#%<>?|+_5】"),
                Ui.Do(() =>
                {
                    // The AlphabetBar is found by its position in the window. A tap 5 pixels above
                    // its bottom edge must select "Z".
                    var letters = Ui.Window<ListWindow>().GetChildAtPoint(new System.Drawing.Point(460, 300)) as AlphabetBar;
                    Ui.Drag(letters, 10, letters.Height - 5, 10, letters.Height - 5);
                    Assert.Equal("Z", letters.CurrentLetter);
                }));
        }

        [Fact]
        public void ListMenuScrollsEmptiesAndFillsTheList()
        {
            ListBox list = null;
            // Taps the toolbar's third child, which opens the list's menu.
            var openMenu = Ui.Do(() => Ui.Tap(Ui.Find<ToolBar>(Ui.Window<ListWindow>()).Controls[2]));
            // The null-conditional lets the Until retry while the list cannot be found yet. After
            // 滚到底部 the top row is item 1190, and after 滚到顶部 it is item 0. Refilling is awaited
            // with Until, and command 1 must leave all 1200 items.
            Ui.Run(
                Ui.Open<ListWindow>(),
                Ui.Until(() => (list = Ui.Find<ListBox>(Ui.Window<ListWindow>()))?.Items.Count == 1200),
                openMenu,
                Ui.Press("滚到底部"),
                Ui.Do(() => Ui.Drag(list, 10, 10, 10, 10)),
                Ui.Expect(" 用户选择了第1190项【测试数据_^&*#$%$#%<>?|+_1191】"),
                openMenu,
                Ui.Press("滚到顶部"),
                Ui.Do(() => Ui.Drag(list, 10, 10, 10, 10)),
                Ui.Expect(" 用户选择了第0项【测试数据_^&*#$%$#%<>?|+_1】"),
                openMenu,
                Ui.Press("清空列表"),
                Ui.Do(() => Assert.Equal(0, list.Items.Count)),
                openMenu,
                Ui.Press("填充列表"),
                Ui.Until(() => list.Items.Count == 1200),
                Ui.Do(() => Ui.Command(Ui.Window<ListWindow>(), 1)),
                Ui.Do(() => Assert.Equal(1200, list.Items.Count)));
        }

        [Fact]
        public void ScrollableWindowTrackBarShowsItsValueAndMessageCountsTicks()
        {
            CheckBoxList list = null;
            // Setting the TrackBar to 40 must show "40%". The four taps hit the first row, the
            // second row and then the first row twice, so the first row is toggled three times and
            // stays checked. The second row is toggled once, and the message reports 2 checked
            // items.
            Ui.Run(
                Ui.Open<ScrollableWindow>(),
                Ui.Until(() => Ui.Shows("俺是Heading Bar")),
                Ui.Do(() => Ui.Find<TrackBar>(Ui.Window<ScrollableWindow>()).Value = 40),
                Ui.Do(() => Assert.True(Ui.Shows("40%"))),
                Ui.Do(() => Assert.Equal(200, (list = Ui.Find<CheckBoxList>(Ui.Window<ScrollableWindow>())).Items.Count)),
                Ui.Do(() => Ui.Drag(list, 30, 5, 30, 5)),
                Ui.Do(() => Ui.Drag(list, 30, 5 + list.ItemHeight, 30, 5 + list.ItemHeight)),
                Ui.Do(() => Ui.Drag(list, 30, 5, 30, 5)),
                Ui.Do(() => Ui.Drag(list, 30, 5, 30, 5)),
                Ui.Press("消息"),
                Ui.Expect("您选择了[2]个列表项"));
        }
    }
}
