using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Tools;
using PhpCompat;

namespace TarotMaster2
{
    /// <summary>
    /// FormCard에 대한 요약 설명입니다.
    /// </summary>
    /// 
     
	public class FormCard : System.Windows.Forms.Form
	{
        /// <summary>
        /// Folder relative to the executable's directory; the image for card n of deck d is
        /// img\d\n.jpg.
        /// </summary>
        private const string imgpath = @"img\";

		private System.Windows.Forms.Label lbCardName;
        private System.Windows.Forms.PictureBox pictureCard;
        private System.Windows.Forms.Label lb_orientation;
        private System.Windows.Forms.Button bu_caption;
        private System.Windows.Forms.TextBox tbCaption;
        
        private string cardspread = "";
        /// <summary>
        /// Card number within the full deck; it picks the name line, the image file and the pair of
        /// meaning lines.
        /// </summary>
        private int cardnow = 0;
        private string deckname = "";
        /// <summary>
        /// Zero-based position in the spread; it picks the pair of spread-description lines.
        /// </summary>
        private int cardspreadno = 0;

        FileHelper fileHelper = new FileHelper();
        PhpHelper php = new PhpHelper();
        private System.Windows.Forms.Label lb_spread;
        
        private string path = "";       

		/// <summary>
		/// Only stores the arguments; all file reading waits until Load.
		/// </summary>
		public FormCard(int no,string name,int spreadno, string spread)
		{
            cardnow = no;
            deckname = name;
            cardspread = spread;
            cardspreadno = spreadno;

            path = fileHelper.GetPath();
            // The trailing backslash lets relative names be appended directly.
            path += "\\";
            
            //
			// Windows Form 디자이너 지원에 필요합니다.
			//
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
            this.lbCardName = new System.Windows.Forms.Label();
            this.pictureCard = new System.Windows.Forms.PictureBox();
            this.bu_caption = new System.Windows.Forms.Button();
            this.lb_orientation = new System.Windows.Forms.Label();
            this.tbCaption = new System.Windows.Forms.TextBox();
            this.lb_spread = new System.Windows.Forms.Label();
            // 
            // lbCardName
            // 
            this.lbCardName.Location = new System.Drawing.Point(160, 8);
            this.lbCardName.Size = new System.Drawing.Size(80, 64);
            // 
            // pictureCard
            // 
            this.pictureCard.Size = new System.Drawing.Size(150, 265);
            // 
            // bu_caption
            // 
            this.bu_caption.Location = new System.Drawing.Point(168, 240);
            this.bu_caption.Size = new System.Drawing.Size(64, 24);
            this.bu_caption.Text = "설명보기";
            this.bu_caption.Click += new System.EventHandler(this.bu_caption_Click);
            // 
            // lb_orientation
            // 
            this.lb_orientation.Location = new System.Drawing.Point(160, 72);
            this.lb_orientation.Size = new System.Drawing.Size(64, 20);
            // 
            // tbCaption
            // 
            this.tbCaption.Multiline = true;
            this.tbCaption.ReadOnly = true;
            this.tbCaption.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCaption.Size = new System.Drawing.Size(240, 232);
            this.tbCaption.Text = "";
            this.tbCaption.Visible = false;
            // 
            // lb_spread
            // 
            this.lb_spread.Location = new System.Drawing.Point(152, 104);
            this.lb_spread.Size = new System.Drawing.Size(80, 120);
            // 
            // FormCard
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Controls.Add(this.tbCaption);
            this.Controls.Add(this.lb_spread);
            this.Controls.Add(this.lb_orientation);
            this.Controls.Add(this.bu_caption);
            this.Controls.Add(this.pictureCard);
            this.Controls.Add(this.lbCardName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "카드 설명";
            this.Load += new System.EventHandler(this.FormCard_Load);

        }
		#endregion

        private void FormCard_Load(object sender, System.EventArgs e)
        {
            ArrayList card = new ArrayList();
            ArrayList caption = new ArrayList();
            ArrayList spreadcaption = new ArrayList();

            // One card name per line, indexed by card number; a number past the last line throws
            // when indexed.
            card = this.php.ReadLines(path + @"txt\cardname.txt");
            lbCardName.Text = card[cardnow].ToString();
            
            // Card 5 of deck "moon" gives <exe dir>\img\moon\5.jpg; if loading fails, ReadImage
            // shows a message and returns null, and the picture stays empty.
            string fname = path + imgpath + deckname + @"\" + cardnow + ".jpg";
			pictureCard.Image = fileHelper.ReadImage(fname);

            // rand(0,1) includes both ends, so each orientation can be drawn.
            if(this.php.rand(0,1) == 0)
                lb_orientation.Text = "정방향";
            else
                lb_orientation.Text = "역방향";

            caption = this.php.ReadLines(path + @"txt\" + deckname + ".txt");
            spreadcaption = this.php.ReadLines(path + @"txt\" + cardspread + ".txt");

            // Positions are shown one-based, so position 0 is labelled 1.
            lb_spread.Text = (cardspreadno + 1).ToString() + "번 스프레드\r\n";
            lb_spread.Text += spreadcaption[cardspreadno * 2].ToString();

            tbCaption.Text = "";
            tbCaption.Text += (cardspreadno + 1).ToString() + "번 스프레드\r\n";
            tbCaption.Text += spreadcaption[cardspreadno * 2].ToString() + "\r\n";
            tbCaption.Text += spreadcaption[cardspreadno * 2 + 1].ToString() + "\r\n";
            tbCaption.Text += "*" + lbCardName.Text + "\r\n";
            tbCaption.Text += "-정방향\r\n";

            tbCaption.Text += caption[cardnow*2].ToString() + "\r\n";
            tbCaption.Text += "-역방향\r\n";
            tbCaption.Text += caption[cardnow*2+1].ToString();
        }

        private void bu_caption_Click(object sender, System.EventArgs e)
        {
            // The state is kept only in the button caption, so this string must match the one set
            // here and in InitializeComponent.
            if (bu_caption.Text == "설명보기")
            {
                bu_caption.Text = "설명닫기";
                tbCaption.Visible = true;
            }
            else
            {
                bu_caption.Text = "설명보기";
                tbCaption.Visible = false;
            }
        }

	}
}
