using System; using System.Drawing; using System.Windows.Forms; using Xunit; using Xunit.Abstractions;
namespace Branovex.Library.Tests {
public class Scratch { ITestOutputHelper o; public Scratch(ITestOutputHelper o){this.o=o;}
 Bitmap Shot(Control c) { var b = new Bitmap(c.Width, c.Height); using (var g = Graphics.FromImage(b)) g.CopyFromScreen(c.PointToScreen(Point.Empty), Point.Empty, c.Size); return b; }
 [Fact] public void S() {
   var h = new Branovex.Library.WinForms.Controls.FormHeader(); h.HeaderText = "Configuration"; h.Dock = DockStyle.Top; var f3 = new Form(); f3.ClientSize = new Size(500, 200); f3.Controls.Add(h); 
   var sh = new Branovex.Library.WinForms.Controls.SeparatorHeader(); sh.HeaderText = "Display Options";  sh.Top = 50; f3.Controls.Add(sh);
   var sep = new Branovex.Library.WinForms.Controls.Separator(); sep.Width = 300; sep.Top = 100; f3.Controls.Add(sep); 
   var gl = new Branovex.Library.WinForms.Controls.GradientLabel(); gl.GradientBeginColor = Color.Red; gl.GradientEndColor = Color.Blue; gl.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical; gl.SetBounds(0, 120, 100, 40); f3.Controls.Add(gl);
   f3.Show(); Application.DoEvents(); System.Threading.Thread.Sleep(300); Application.DoEvents();
   var b = Shot(h);
   o.WriteLine("size " + h.Size + " left=" + b.GetPixel(1, 5) + " right=" + b.GetPixel(h.Width-2, 5) + " bottom=" + b.GetPixel(5, h.Height-1)+ " mid=" + b.GetPixel(h.Width/2, 5) + " kids=" + h.Controls[0].Bounds + h.Controls[1].Bounds);
   b = Shot(sh); o.WriteLine("sh " + sh.Size + " bottom=" + b.GetPixel(5, sh.Height-1) + " top=" + b.GetPixel(200, 2));
   for (int y = 0; y < sh.Height; y++) o.WriteLine("shy " + y + " " + b.GetPixel(300, y)+ b.GetPixel(20, y));
   b = Shot(sep); for (int x = 0; x < 300; x+=37) o.WriteLine("sep " + x + " " + b.GetPixel(x, 0) + " " + b.GetPixel(x, 1));
   b = Shot(gl); o.WriteLine("gl " + b.GetPixel(50, 0) + " " + b.GetPixel(50, 39));
 }}}
