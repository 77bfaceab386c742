// Stand-in for the DevExpress WinForms bars (DevExpress.XtraBars), which no registry serves:
// the bar's linked items show as tool strip buttons (caption and image) in its standalone dock
// control, and a click raises the item's ItemClick.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        Standalone,
    }

    public enum BarItemPaintStyle
    {
        CaptionGlyph,
    }

    public class ItemClickEventArgs : System.EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string Name { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        /// <summary>
        /// In this stub, DockStyle, the dock row and column, FloatLocation and OptionsBar are
        /// stored but never read, so they change nothing on screen, unlike in DevExpress.
        /// </summary>
        public BarDockStyle DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public string Text { get; set; }
    }

    public class BarDockControl : Control
    {
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        /// <summary>
        /// 以工具栏按钮显示条上的各项
        /// </summary>
        public void ShowBar(Bar bar, ImageList images)
        {
            ToolStrip strip = new ToolStrip();
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Dock = DockStyle.Fill;
            foreach (LinkPersistInfo link in bar.LinksPersistInfo)
            {
                BarItem item = link.Item;
                ToolStripButton button = new ToolStripButton(item.Caption);
                button.Name = item.Name;
                if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
                    button.Image = images.Images[item.ImageIndex];
                button.Click += delegate { item.PerformClick(); };
                strip.Items.Add(button);
            }
            Controls.Add(strip);
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public ImageList Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>
        /// In this stub, bars appear only here: each call adds one more tool strip, and links added
        /// later never show. DevExpress bars draw and update their links themselves.
        /// </summary>
        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                if (bar.StandaloneBarDockControl != null)
                    bar.StandaloneBarDockControl.ShowBar(bar, Images);
            }
        }
    }
}
