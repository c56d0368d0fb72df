using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TarotMaster2.Tests
{
    public class FormTests : IDisposable
    {
        readonly FormMain main = new FormMain();

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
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
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { timer.Stop(); Ui.Get<MenuItem>(main, "menuItem2").PerformClick(); };
            timer.Start();
            Application.Run(main);
            Assert.Empty(Application.OpenForms);
        }

        [Theory]
        [InlineData("menuItem7", "타로마스터2 사용법")]
        [InlineData("menuItem8", "타로마스터2 정보")]
        public void HelpItemsShowTheirBoxes(string item, string title)
        {
            Assert.Equal(new[] { title }, Ui.Boxes(() => Ui.Get<MenuItem>(main, item).PerformClick()));
        }
    }
}
