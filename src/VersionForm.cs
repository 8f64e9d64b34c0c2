using System;
using System.Drawing;
using System.Windows.Forms;

namespace GetIconFromAPL
{
    public partial class VersionForm : System.Windows.Forms.Form
    {
        public VersionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// このフォームの読み込みが完了したときに呼び出される
        /// バージョン情報の設定
        /// </summary>
        private void VersionForm_Load(object sender, System.EventArgs e)
        {
            //バージョン情報を取得する
            //プロダクト名 アプリケーションの製品名を取得する
            string productName = Application.ProductName;
            //バージョン
            string version = Application.ProductVersion;
            //著作権 AssemblyInfo.csより取得する
            System.Reflection.Assembly asm =
                System.Reflection.Assembly.GetEntryAssembly();

            //result配列に、asmの属性AssemblyCopyrightAttributeのすべてを取得
            object[] result = asm.GetCustomAttributes(
                typeof(System.Reflection.AssemblyCopyrightAttribute), false);

            // Stays empty when the entry assembly carries no AssemblyCopyrightAttribute, leaving
            // only the maker text on the label.
            string copyright = "";
            //配列が0より大きければ、最初の要素がAssemblyのCopyrightAttribute属性
            if (0 < result.Length)
            {
                copyright = ((System.Reflection.AssemblyCopyrightAttribute)result[0]).Copyright;
            }

            //ラベルにそれぞれ表示する

            m_ProductNameLabel.Text = productName;
            m_VersionLabel.Text = version;
            m_CopyrightLabel.Text = copyright + " " + Properties.Resources.Maker;

            // Replaces the designer image with a copy scaled to the picture box size, 75×71 as
            // laid out, so the picture fills the box; the designer image is then released.
            Bitmap bmpImage = (Bitmap)m_PictureBox.Image;

            m_PictureBox.Image = GetResizeImage(bmpImage, m_PictureBox.Width, m_PictureBox.Height);
            bmpImage.Dispose();
        }


        /// <summary>
        /// OKボタンがクリックされたときに呼び出される
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            //フォームを閉じる
            this.Close();
        }

        private void WebButton_Click(object sender, EventArgs e)
        {
            // The link target is the button's own text, so changing that text changes the page
            // opened in the default browser.
            System.Diagnostics.Process.Start(m_WebButton.Text);
        }

        /// <summary>
        /// 指定した画像をリサイズした画像を得る
        /// </summary>
        /// <param name="sourceImage">変換する画像</param>
        /// <param name="ResizeWidth">変更後の画像の幅</param>
        /// <param name="ResizeHeight">変更後の画像の高さ</param>
        /// <returns>変更した画像</returns>
        public static System.Drawing.Bitmap
            GetResizeImage(System.Drawing.Bitmap sourceImage, int ResizeWidth, int ResizeHeight)
        {

            //Drawingで使えるImageを作成する
            Bitmap resizeImage = new Bitmap(ResizeWidth, ResizeHeight);
            //resizeImageに描画するGraphicsを作成する
            System.Drawing.Graphics g =
                System.Drawing.Graphics.FromImage(resizeImage);

            //補間モードを設定する。より品質が高くなる設定
            g.InterpolationMode =
                System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            //resizeImageに画像を描画する
            g.DrawImage(sourceImage, 0, 0, ResizeWidth, ResizeHeight);
            //リソースを解放する
            g.Dispose();
            
            // The caller owns the returned bitmap. The source is stretched to exactly width by
            // height without keeping its aspect ratio; both must be positive or the Bitmap
            // constructor throws.
            return resizeImage;
        }

    }
}
