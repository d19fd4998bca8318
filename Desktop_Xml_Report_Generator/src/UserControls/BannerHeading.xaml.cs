/*
 * Gives a banner header its colours and image, and sizes its title column to fit the text. The
 * constructor paints three named XAML elements in two fixed yellows, then loads an embedded PNG
 * into a frozen bitmap for ChevronImage. UpdateText measures the new title and sets NameColumn to
 * that width plus the TitleBlock padding before showing the text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Desktop_Xml_Report_Generator.UserControls
{
    /// <summary>
    /// Interaction logic for BannerHeading.xaml
    /// </summary>
    public partial class BannerHeading : UserControl
    {
        SolidColorBrush norlaniaLightYellow = (SolidColorBrush) new BrushConverter().ConvertFrom("#F3DA9C");
        SolidColorBrush norlaniaYellow = (SolidColorBrush) new BrushConverter().ConvertFrom("#e7ba48");
        public BannerHeading()
        {
            InitializeComponent();

            // Named elements exist only after InitializeComponent, so the backgrounds must be
            // assigned after that call.
            TitleBlock.Background = norlaniaLightYellow;
            ContentGrid.Background = norlaniaLightYellow;
            YellowStackPanel.Background = norlaniaYellow;

            Stream imageStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Desktop_Xml_Report_Generator.Resources.Images.banner.png");
            // The whole resource is copied into a byte array so the manifest stream can be
            // disposed before decoding starts.
            Byte[] filebytes = new byte[imageStream.Length];
            imageStream.Read(filebytes, 0, (int)imageStream.Length);
            imageStream.Dispose();
            BitmapImage src = new BitmapImage();
            using (MemoryStream ms = new MemoryStream(filebytes))
            {
                ms.Position = 0;
                src.BeginInit();
                src.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad decodes all pixels during EndInit, which lets the using block dispose the
                // MemoryStream without leaving the bitmap reading from a closed stream.
                src.CacheOption = BitmapCacheOption.OnLoad;
                src.UriSource = null;
                src.StreamSource = ms;
                src.EndInit();
            }
            // Freezing makes the bitmap read-only and usable from any thread.
            src.Freeze();
            ChevronImage.Source = src;

        }

        public void UpdateText(string inputString)
        {
            double textWidth = 0;
            // Measuring uses Segoe UI and en-us, whatever the TitleBlock font family is; only the
            // size and weight come from TitleBlock.
            FormattedText formattedText = new FormattedText(inputString, CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface("Segoe UI"), TitleBlock.FontSize, Brushes.Black);
            formattedText.SetFontWeight(TitleBlock.FontWeight);
            textWidth = formattedText.Width;

            GridLengthConverter gridLengthConverter = new GridLengthConverter();
            // The width goes through a string, giving a pixel length: text 120 wide with padding
            // 10 and 10 yields "140", a 140-pixel column.
            NameColumn.Width = (GridLength)gridLengthConverter.ConvertFromString((textWidth + TitleBlock.Padding.Right + TitleBlock.Padding.Left).ToString());

            TitleBlock.Text = inputString;
        }
    }
}
