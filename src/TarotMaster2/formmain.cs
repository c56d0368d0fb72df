/*
 * Main window that lays out a reading. Menus choose the deck folder, the spread, and whether only
 * the first 22 cards are dealt. Choosing a spread clears the old layout, reshuffles cardlist, and
 * places face-down picture boxes with red position numbers at fixed coordinates. Each picture box
 * keeps its position index in its Text. Card_Click reads that index back, takes the shuffled card
 * at that index and opens a FormCard. The handlers share cardlist, spreadcount and the pbox/lbox
 * slot arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tools;
using PhpCompat;

namespace TarotMaster2
{
	/// <summary>
	/// FormMain에 대한 요약 설명입니다.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Slot capacity of pbox and lbox; a spread calling make_spread more than 20 times would
        /// index past the arrays.
        /// </summary>
        private const int maxspread = 20;
        private const string imgpath = @"img\";
		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;

        /// <summary>
        /// Slot i holds the card back and the number label of position i.
        /// </summary>
        private System.Windows.Forms.PictureBox[] pbox = new System.Windows.Forms.PictureBox[maxspread];
        private System.Windows.Forms.Label[] lbox = new System.Windows.Forms.Label[maxspread];
        
        /// <summary>
        /// How many card numbers the next reshuffle deals: 78 for the whole deck, 22 with the
        /// major-only toggle. unmake_spread reads it, so a change takes effect only when a spread
        /// is next chosen.
        /// </summary>
        public int CARD_SIZE = 78;
        /// <summary>
        /// cardlist[p] is the card number dealt to position p.
        /// </summary>
        public int[] cardlist = new int[78];

        public int cardnow = 0;
        /// <summary>
        /// Used until a deck is picked from the menu.
        /// </summary>
        public string deckname = "moon";
        private string cardspread = "celtic";

        private string path;        

        private System.Windows.Forms.MenuItem menuItem4;
        /// <summary>
        /// Index of the next free slot; make_spread writes there and then advances it.
        /// </summary>
        int spreadcount = 0;
        private System.Windows.Forms.MenuItem menusp_celtic;
        private System.Windows.Forms.MenuItem menucd_moon;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuo_major;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menucd_uniwaite;
        private System.Windows.Forms.MenuItem menusp_love;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
  
		public FormMain()
		{
            //
			// Windows Form 디자이너 지원에 필요합니다.
			//

            FileHelper fileHelper = new FileHelper();
            // Executable directory plus a backslash, so image paths can be appended.
            path = fileHelper.GetPath();
            path += "\\";

            spreadcount = 0;

			InitializeComponent();
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
            this.MainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menusp_celtic = new System.Windows.Forms.MenuItem();
            this.menusp_love = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menucd_moon = new System.Windows.Forms.MenuItem();
            this.menucd_uniwaite = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuo_major = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            // 
            // MainMenu
            // 
            this.MainMenu.MenuItems.Add(this.menuItem1);
            this.MainMenu.MenuItems.Add(this.menuItem3);
            this.MainMenu.MenuItems.Add(this.menuItem4);
            this.MainMenu.MenuItems.Add(this.menuItem5);
            this.MainMenu.MenuItems.Add(this.menuItem6);
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.MenuItems.Add(this.menuItem2);
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.MenuItems.Add(this.menusp_celtic);
            this.menuItem3.MenuItems.Add(this.menusp_love);
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menusp_celtic
            // 
            this.menusp_celtic.Enabled = ((bool)(resources.GetObject("menusp_celtic.Enabled")));
            this.menusp_celtic.Text = resources.GetString("menusp_celtic.Text");
            this.menusp_celtic.Click += new System.EventHandler(this.menusp_celtic_Click);
            // 
            // menusp_love
            // 
            this.menusp_love.Enabled = ((bool)(resources.GetObject("menusp_love.Enabled")));
            this.menusp_love.Text = resources.GetString("menusp_love.Text");
            this.menusp_love.Click += new System.EventHandler(this.menusp_love_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
            this.menuItem4.MenuItems.Add(this.menucd_moon);
            this.menuItem4.MenuItems.Add(this.menucd_uniwaite);
            this.menuItem4.Text = resources.GetString("menuItem4.Text");
            // 
            // menucd_moon
            // 
            this.menucd_moon.Enabled = ((bool)(resources.GetObject("menucd_moon.Enabled")));
            this.menucd_moon.Text = resources.GetString("menucd_moon.Text");
            this.menucd_moon.Click += new System.EventHandler(this.menucd_moon_Click);
            // 
            // menucd_uniwaite
            // 
            this.menucd_uniwaite.Enabled = ((bool)(resources.GetObject("menucd_uniwaite.Enabled")));
            this.menucd_uniwaite.Text = resources.GetString("menucd_uniwaite.Text");
            this.menucd_uniwaite.Click += new System.EventHandler(this.menucd_uniwaite_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
            this.menuItem5.MenuItems.Add(this.menuo_major);
            this.menuItem5.Text = resources.GetString("menuItem5.Text");
            // 
            // menuo_major
            // 
            this.menuo_major.Enabled = ((bool)(resources.GetObject("menuo_major.Enabled")));
            this.menuo_major.Text = resources.GetString("menuo_major.Text");
            this.menuo_major.Click += new System.EventHandler(this.menuo_major_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.MenuItems.Add(this.menuItem7);
            this.menuItem6.MenuItems.Add(this.menuItem8);
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            // 
            // menuItem7
            // 
            this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
            this.menuItem7.Text = resources.GetString("menuItem7.Text");
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
            this.menuItem8.Text = resources.GetString("menuItem8.Text");
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // FormMain
            // 
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.Menu = this.MainMenu;
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));

        }
		#endregion

		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		static void Main() 
		{
			Application.Run(new FormMain());
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

        private void menusp_celtic_Click(object sender, System.EventArgs e)
        {
            // Must run first: it resets spreadcount to 0 and deals a new order, so the first
            // make_spread call below becomes position 1.
            unmake_spread();


            menusp_celtic.Checked = true;
            cardspread = "celtic";
            make_spread(88, 96, true);
            // The only horizontal card in this spread, laid across the first.
            make_spread(56, 104, false);
            make_spread(66, 152, true);
            make_spread(8, 96, true);
            make_spread(66, 32, true);
            make_spread(128, 96, true);
            make_spread(180, 184, true);
            make_spread(180, 128, true);
            make_spread(180, 72, true);
            make_spread(180, 16, true);
        }
        /// <summary>
        /// Adds one position at slot spreadcount. Vertical cards use h.gif at 30x44 and horizontal
        /// cards use w.gif at 44x30. The number label sits 10 pixels above the card.
        /// </summary>
        private void make_spread(int left, int top, bool vertical)
        {
            FileHelper fileHelper = new FileHelper();
            Image image;
            // One-based number shown to the user; slot 0 is labelled 1.
            int number = spreadcount + 1;
            pbox[spreadcount] = new PictureBox();

            if (vertical == true)
            {
                // If loading fails, ReadImage shows a message and returns null, so the card is
                // still placed, without an image.
                image = fileHelper.ReadImage(path + imgpath + "h.gif");
                pbox[spreadcount].Width = 30;
                pbox[spreadcount].Height = 44;
            }
            else
            {
                image = fileHelper.ReadImage(path + imgpath + "w.gif");
                pbox[spreadcount].Width = 44;
                pbox[spreadcount].Height = 30;
            }

            pbox[spreadcount].Image = image;
            pbox[spreadcount].Left = left;
            pbox[spreadcount].Top = top;
            // The text is not drawn, but Card_Click parses it back to find the slot index.
            pbox[spreadcount].Text = spreadcount.ToString();

            pbox[spreadcount].Click += new System.EventHandler(this.Card_Click);
            this.Controls.Add(pbox[spreadcount]);


            lbox[spreadcount] = new Label();
            lbox[spreadcount].Text = number.ToString();
            lbox[spreadcount].Left = left;
            lbox[spreadcount].Top = top - 10;
            lbox[spreadcount].Width = 20;
            lbox[spreadcount].Height = 15;
            lbox[spreadcount].ForeColor = Color.Red;
                            
            this.Controls.Add(lbox[spreadcount]);


            spreadcount++;
        }

        private void unmake_spread()
        {
            int i;
            PhpHelper php = new PhpHelper();

            // Walks every slot, so labels and cards left from a larger earlier spread are removed
            // and disposed as well.
            for (i = 0; i < pbox.Length; i++)
            {
                this.Controls.Remove(pbox[i]);
                this.Controls.Remove(lbox[i]);
                if (pbox[i] != null)
                {
                    if (pbox[i].Image != null) pbox[i].Image.Dispose();
                    pbox[i].Dispose();
                    lbox[i].Dispose();
                }
            }

            spreadcount = 0;

            menusp_celtic.Checked = false;
            menusp_love.Checked = false;

            // range excludes its upper end: CARD_SIZE 22 gives 0..21, shuffled in place. A card
            // repeats on later clicks until a spread is chosen again.
            cardlist = php.range(0, CARD_SIZE);
            php.shuffle(ref cardlist);

        }
        /// <summary>
        /// Clears both deck checks; each deck handler then checks its own item.
        /// </summary>
        private void select_deck()
        {
            menucd_moon.Checked = false;
            menucd_uniwaite.Checked = false;
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
        
        }

        private void Card_Click(object sender, System.EventArgs e)
        {
            // The index stored by make_spread; for a slot it gave text "3", this is 3.
            cardnow = int.Parse(((PictureBox)sender).Text);

            // Passes the dealt card number and the position separately; every click opens another
            // window without blocking this one.
            FormCard formcard = new FormCard(cardlist[cardnow],deckname,cardnow, cardspread);
            
            formcard.Show();

        }

        private void menucd_moon_Click(object sender, System.EventArgs e)
        {
            select_deck();
            menucd_moon.Checked = true;
            deckname = "moon";
        }

        private void menuo_major_Click(object sender, System.EventArgs e)
        {
            // Toggles between the whole deck (78) and the first 22 cards.
            if (menuo_major.Checked)
            {
                menuo_major.Checked = false;
                CARD_SIZE = 78;

            }
            else
            {
                menuo_major.Checked = true;
                CARD_SIZE = 22;
            }
        }

        private void menucd_uniwaite_Click(object sender, System.EventArgs e)
        {
            select_deck();
            menucd_uniwaite.Checked = true;
            deckname = "uniwaite";
        }

        private void menusp_love_Click(object sender, System.EventArgs e)
        {
            // Same order as the Celtic spread: clear and reshuffle, then seven vertical positions
            // numbered by call order.
            unmake_spread();

            menusp_love.Checked = true;
            cardspread = "love";
            make_spread(96, 176, true);
            make_spread(96, 104, true);
            make_spread(96, 40, true);
            make_spread(40, 136, true);
            make_spread(40, 72, true);
            make_spread(152, 144, true);
            make_spread(152, 72, true);

          
        }

        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            // Usage help shown as a message box.
            MessageBox.Show("먼저 덱에서 원하는 카드를 선택합니다\r\n배열에서 원하는 스프레드를 고르면 해당 배열이 화면에 나옵니다.\r\n" +
                "1번부터 카드를 클릭해서 해당 카드와 설명을 보시면 됩니다.\r\n타로카드의 메뉴얼기능만 있고 해석은 자신이 하셔야 합니다.\r\n" +
                "본 프로그램은 타로카드를 쉽게 볼 수 있게 해논 것 입니다.\r\n타로카드에 대한건 책이나 관련 사이트에서 배우셔야 합니다.",
                "타로마스터2 사용법");
        }

        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("제작 : 홍길동(길동, gildong)\r\nHompage : http://tarot-home.example , http://tarot-site.example\r\n" +
                "E-mail : author@mail.example\r\n타로카드는 예/아니오의 대답을 하지 않습니다.\r\n" +
                "타로의 대답은 항상 자신이 가장 잘 알고 있지 않습니까? 입니다\r\n", "타로마스터2 정보");
     
        }

 	}
}
