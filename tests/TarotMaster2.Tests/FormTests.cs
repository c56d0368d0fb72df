/*
 * Checks the main tarot window and the card window through their real event handlers. Each test
 * builds a fresh FormMain, clicks menu items or card pictures with the Ui helpers, and reads
 * private controls and the dealt order in cardlist. It compares these against the text files under
 * txt. Menu and OpenCard also assert that no message box appeared, so any error box fails the
 * test. Dispose closes every form left open so card windows do not carry into the next test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TarotMaster2.Tests
{
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a main window with
        /// no layout dealt.
        /// </summary>
        readonly FormMain main = new FormMain();

        public void Dispose()
        {
            // The list is copied first because disposing a form removes it from
            // Application.OpenForms while that collection would still be enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }

        void Menu(string name)
        {
            Assert.Empty(Ui.Boxes(() => Ui.Get<MenuItem>(main, name).PerformClick()));
        }

        PictureBox[] Cards()
        {
            // Each picture holds its slot number in Text, parsed as an integer so slot 10 sorts
            // after 9 rather than after 1.
            return main.Controls.OfType<PictureBox>().OrderBy(p => int.Parse(p.Text)).ToArray();
        }

        FormCard OpenCard(int slot)
        {
            Assert.Empty(Ui.Boxes(() => Ui.Click(Cards()[slot])));
            // The window just opened is taken to be the last FormCard in the open-forms list.
            return Application.OpenForms.OfType<FormCard>().Last();
        }

        [Fact]
        public void StartShowsTitleAndMenusFromResources()
        {
            Assert.Equal("타로마스터2", main.Text);
            var tree = main.Menu.MenuItems.Cast<MenuItem>()
                .Select(m => m.Text + "(" + string.Join(",", m.MenuItems.Cast<MenuItem>().Select(s => s.Text)) + ")");
            Assert.Equal("파일(끝내기) 배열(켈틱 크로스,러브 스프레드) 덱(문 타로,유니버설 웨이트) 옵션(메이저 아르카나만) 도움말(사용법,정보)",
                string.Join(" ", tree));
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            int ticks = 0;
            var timer = new Timer { Interval = 100 };
            // A second tick means exit left the window open: close it so that the test fails instead of hanging.
            timer.Tick += (s, e) => { if (ticks++ == 0) Ui.Get<MenuItem>(main, "menuItem2").PerformClick(); else main.Close(); };
            timer.Start();
            // Application.Run pumps messages so the timer can fire, and returns once the window
            // closes; a tick count of 1 shows the menu click alone ended it.
            Application.Run(main);
            timer.Dispose();
            Assert.Equal(1, ticks);
            Assert.Empty(Application.OpenForms);
        }

        [Theory]
        [InlineData("menuItem7", "타로마스터2 사용법")]
        [InlineData("menuItem8", "타로마스터2 정보")]
        public void HelpItemsShowTheirBoxes(string item, string title)
        {
            Assert.Equal(new[] { title }, Ui.Boxes(() => Ui.Get<MenuItem>(main, item).PerformClick()));
        }

        [Fact]
        public void CelticLaysOutTenNumberedBacks()
        {
            Menu("menusp_celtic");
            var cards = Cards();
            Assert.Equal(10, cards.Length);
            // Only the second card, index 1, is expected to be 44 pixels wide; every other card is
            // 30.
            Assert.All(cards, c => Assert.Equal(c == cards[1] ? 44 : 30, c.Image.Width));
            // Position labels are picked out by their red colour and must read 1 through 10, each
            // exactly once.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()),
                main.Controls.OfType<Label>().Where(l => l.ForeColor == System.Drawing.Color.Red).Select(l => l.Text).OrderBy(int.Parse));
            Assert.True(Ui.Get<MenuItem>(main, "menusp_celtic").Checked);
        }

        [Fact]
        public void LoveReplacesAnEarlierLayout()
        {
            Menu("menusp_celtic");
            Menu("menusp_love");
            Assert.Equal(7, Cards().Length);
            // A label count of 7 shows the ten Celtic labels were removed rather than kept beside
            // the new ones.
            Assert.Equal(7, main.Controls.OfType<Label>().Count());
            Assert.True(Ui.Get<MenuItem>(main, "menusp_love").Checked);
            Assert.False(Ui.Get<MenuItem>(main, "menusp_celtic").Checked);
        }

        [Fact]
        public void ChosenDeckIsCheckedAndReadByTheCardWindow()
        {
            Menu("menucd_uniwaite");
            Assert.True(Ui.Get<MenuItem>(main, "menucd_uniwaite").Checked);
            Assert.False(Ui.Get<MenuItem>(main, "menucd_moon").Checked);
            Menu("menusp_love");
            var card = OpenCard(0);
            var meanings = Ui.Lines("uniwaite.txt");
            Assert.EndsWith(meanings[main.cardlist[0] * 2] + "\r\n-역방향\r\n" + meanings[main.cardlist[0] * 2 + 1],
                Ui.Get<TextBox>(card, "tbCaption").Text);
            Assert.NotNull(Ui.Get<PictureBox>(card, "pictureCard").Image);
            Menu("menucd_moon");
            Assert.True(Ui.Get<MenuItem>(main, "menucd_moon").Checked);
            Assert.False(Ui.Get<MenuItem>(main, "menucd_uniwaite").Checked);
        }

        [Fact]
        public void MajorOnlyDealsTheFirst22UntilToggledBack()
        {
            Menu("menuo_major");
            Menu("menusp_celtic");
            // Sorting compares the dealt set regardless of shuffle order: with the option on it
            // must be exactly cards 0 to 21, and after the second click all 78.
            Assert.Equal(Enumerable.Range(0, 22), main.cardlist.OrderBy(n => n));
            Menu("menuo_major");
            Menu("menusp_love");
            Assert.Equal(Enumerable.Range(0, 78), main.cardlist.OrderBy(n => n));
        }

        [Fact]
        public void CardWindowShowsTheDealtCardAndItsPosition()
        {
            Menu("menusp_celtic");
            var card = OpenCard(3);
            int no = main.cardlist[3];
            var spread = Ui.Lines("celtic.txt");
            var meanings = Ui.Lines("moon.txt");
            string name = Ui.Lines("cardname.txt")[no];
            Assert.Equal(name, Ui.Get<Label>(card, "lbCardName").Text);
            // Orientation is random, so either word is accepted, yet the caption below still lists
            // both readings.
            Assert.Contains(Ui.Get<Label>(card, "lb_orientation").Text, new[] { "정방향", "역방향" });
            // The heading counts from 1, so slot 3 is spread 4, and its lines in celtic.txt are 6
            // and 7.
            Assert.Equal("4번 스프레드\r\n" + spread[6], Ui.Get<Label>(card, "lb_spread").Text);
            Assert.Equal("4번 스프레드\r\n" + spread[6] + "\r\n" + spread[7] + "\r\n*" + name +
                "\r\n-정방향\r\n" + meanings[no * 2] + "\r\n-역방향\r\n" + meanings[no * 2 + 1],
                Ui.Get<TextBox>(card, "tbCaption").Text);
            Assert.Equal(150, Ui.Get<PictureBox>(card, "pictureCard").Image.Width);
        }

        [Fact]
        public void DescriptionButtonShowsAndHidesTheBox()
        {
            Menu("menusp_love");
            var card = OpenCard(2);
            var button = Ui.Get<Button>(card, "bu_caption");
            var box = Ui.Get<TextBox>(card, "tbCaption");
            button.PerformClick();
            Assert.True(box.Visible);
            Assert.Equal("설명닫기", button.Text);
            button.PerformClick();
            Assert.False(box.Visible);
            Assert.Equal("설명보기", button.Text);
        }
    }
}
