// Stand-in for DevExpress.XtraBars.Docking2010 (document manager and its views: tabbed documents over a TabControl, tile screens that ask for their controls), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>
    /// Only PushButton exists in this stub, while DevExpress also offers CheckButton, so a button
    /// that should toggle cannot be declared here.
    /// </summary>
    public enum ButtonStyle { PushButton }

    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(IBaseButton button) { Button = button; }
        public IBaseButton Button { get; }
    }

    public class ButtonEventArgs : BaseButtonEventArgs
    {
        public ButtonEventArgs(IBaseButton button) : base(button) { }
    }

    /// <summary>Shows the documents of its view in the container control.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private static readonly List<DocumentManager> Managers = new List<DocumentManager>();
        private Control containerControl;
        private BaseView view;

        public DocumentManager() { lock (Managers) Managers.Add(this); }
        public DocumentManager(IContainer container) : this() { container?.Add(this); }

        public Control ContainerControl { get => containerControl; set { containerControl = value; Attach(); } }
        public BaseView View { get => view; set { view?.Detach(); view = value; if (view != null) view.Manager = this; Attach(); } }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>The manager that shows its documents in the given control.</summary>
        public static DocumentManager FromControl(Control control)
        {
            lock (Managers) return Managers.FirstOrDefault(m => m.containerControl == control);
        }

        public void BeginUpdate() => view?.BeginUpdate();
        public void EndUpdate() => view?.EndUpdate();

        public void BeginInit() { }
        public void EndInit() => Attach();

        private void Attach()
        {
            if (containerControl != null && view != null) view.AttachTo(containerControl);
        }

        protected override void Dispose(bool disposing)
        {
            lock (Managers) Managers.Remove(this);
            base.Dispose(disposing);
        }
    }

    public class WindowsUIButtonImageOptions
    {
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }

    public class WindowsUIButton : BaseButton
    {
        public WindowsUIButton() { }

        /// <summary>The designer's full form; caption, image, tool tips, visibility and tag are kept, the rest only styles the button.</summary>
        public WindowsUIButton(string caption, bool useCaption, WindowsUIButtonImageOptions imageOptions, ButtonStyle style, string toolTip, int width,
            bool enabled, SuperToolTip superTip, bool visible, bool isSeparator, bool isLeft, object tag, int groupIndex, bool isChecked)
        {
            // The useCaption, width, isSeparator, isLeft, groupIndex and isChecked arguments are
            // dropped in this stub, whereas the DevExpress button keeps them as UseCaption, Width,
            // IsSeparator, IsLeft, GroupIndex and Checked; WindowsUIButtonPanel therefore shows a
            // separator, a left-aligned button or a checked button as an ordinary flat push button
            // with its caption.
            Caption = caption;
            ImageOptions = imageOptions ?? new WindowsUIButtonImageOptions();
            Image = ImageOptions.Image;
            Style = style;
            ToolTip = toolTip;
            Enabled = enabled;
            SuperTip = superTip;
            Visible = visible;
            Tag = tag;
        }

        public WindowsUIButtonImageOptions ImageOptions { get; private set; } = new WindowsUIButtonImageOptions();
        public ButtonStyle Style { get; set; }
    }

    public class WindowsUIButtonAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class WindowsUIButtonCollection : List<IBaseButton>
    {
        internal event EventHandler Changed;
        public new void AddRange(IEnumerable<IBaseButton> buttons) { base.AddRange(buttons); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Add(IBaseButton button) { base.Add(button); Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A row of flat buttons; a click raises ButtonClick with the button.</summary>
    public class WindowsUIButtonPanel : FlowLayoutPanel
    {
        public WindowsUIButtonPanel() { Buttons.Changed += (s, e) => Rebuild(); }

        public WindowsUIButtonCollection Buttons { get; } = new WindowsUIButtonCollection();
        public WindowsUIButtonAppearance AppearanceButton { get; } = new WindowsUIButtonAppearance();

        public event ButtonEventHandler ButtonClick;

        private void Rebuild()
        {
            foreach (Control old in Controls.Cast<Control>().ToArray()) old.Dispose();
            foreach (IBaseButton button in Buttons)
            {
                IButtonProperties p = button.Properties;
                Button view = new Button { Text = p.Caption, Image = p.Image, AutoSize = true, FlatStyle = FlatStyle.Flat, Visible = p.Visible, Enabled = p.Enabled, Tag = button,
                    TextImageRelation = TextImageRelation.ImageAboveText };
                view.FlatAppearance.BorderSize = 0;
                if (AppearanceButton.Normal.Options.UseBackColor) view.BackColor = AppearanceButton.Normal.BackColor;
                view.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonEventArgs(button));
                if (button is BaseButton b) b.Changed += (s, e) => { view.Text = p.Caption; view.Image = p.Image; view.Visible = p.Visible; view.Enabled = p.Enabled; };
                ToolTipHelper.Apply(view, p.ToolTip, (button as BaseButton)?.SuperTip);
                Controls.Add(view);
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public enum DockingViewStyle { Default, Classic, Light }

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);
    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }

    /// <summary>Asks for the control of a document; the control set here becomes the document's control.</summary>
    public class QueryControlEventArgs : EventArgs
    {
        private Control control;
        public QueryControlEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
        public Control Control
        {
            get => control;
            set
            {
                control = value;
                if (Document != null && value != null) Document.Control = value;
            }
        }
    }

    /// <summary>A document of a view: a control with a caption.</summary>
    public class BaseDocument : Component, ISupportInitialize
    {
        private string caption;
        internal BaseView View;

        public string Caption { get => caption; set { caption = value; View?.CaptionChanged(this); } }
        public string Header { get; set; }
        public string Footer { get; set; }
        public string ControlName { get; set; }
        public string ControlTypeName { get; set; }
        public Control Control { get; internal set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BaseDocumentCollection : List<BaseDocument>
    {
        private readonly BaseView view;
        internal BaseDocumentCollection(BaseView view) { this.view = view; }
        public new void Add(BaseDocument document) { document.View = view; base.Add(document); }
        public new void AddRange(IEnumerable<BaseDocument> documents) { foreach (BaseDocument d in documents) Add(d); }
    }

    /// <summary>Carries out the document commands of its view.</summary>
    public class BaseViewController
    {
        /// <summary>
        /// This controller only exposes its view and carries out no commands, unlike the DevExpress
        /// view controller, which offers document commands such as Activate and Close.
        /// </summary>
        internal BaseViewController(BaseView view) { View = view; }
        public BaseView View { get; }
    }

    /// <summary>Shows documents in the manager's container control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private int updateLock;
        protected Control Host;

        protected BaseView() { Documents = new BaseDocumentCollection(this); }

        public DocumentManager Manager { get; internal set; }
        public BaseDocumentCollection Documents { get; }
        public BaseDocument ActiveDocument { get; protected set; }
        public BaseViewController Controller => controller ?? (controller = new BaseViewController(this));
        private BaseViewController controller;

        public event QueryControlEventHandler QueryControl;
        public event DocumentEventHandler DocumentActivated;
        public event DocumentCancelEventHandler DocumentClosing;

        public void BeginInit() { }
        public void EndInit() => OnEndInit();
        protected virtual void OnEndInit() { }

        public void BeginUpdate() { updateLock++; Host?.SuspendLayout(); }
        public void EndUpdate() { if (updateLock > 0) updateLock--; Host?.ResumeLayout(true); }

        /// <summary>Adds a control as a new document and shows it.</summary>
        public BaseDocument AddDocument(Control control)
        {
            BaseDocument document = CreateDocument();
            document.Control = control;
            document.ControlName = control.Name;
            document.Caption = control.Text;
            Documents.Add(document);
            OnDocumentAdded(document);
            return document;
        }

        public void ActivateDocument(Control control)
        {
            BaseDocument document = Documents.FirstOrDefault(d => d.Control == control);
            if (document != null) ActivateDocument(document);
        }

        public void ActivateDocument(BaseDocument document)
        {
            if (document == null) return;
            if (document.Control == null) QueryControl?.Invoke(this, new QueryControlEventArgs(document));
            if (document.Control == null) return;
            ShowDocument(document);
            ActiveDocument = document;
            DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
        }

        /// <summary>Removes the control's document without asking.</summary>
        public void RemoveDocument(Control control)
        {
            BaseDocument document = Documents.FirstOrDefault(d => d.Control == control);
            if (document == null) return;
            Documents.Remove(document);
            OnDocumentRemoved(document);
            if (ActiveDocument == document) ActiveDocument = null;
        }

        /// <summary>Closes a document as the user asked: DocumentClosing may cancel; the control is disposed.</summary>
        protected void CloseDocument(BaseDocument document)
        {
            DocumentCancelEventArgs args = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, args);
            if (args.Cancel) return;
            Documents.Remove(document);
            OnDocumentRemoved(document);
            if (ActiveDocument == document) ActiveDocument = null;
            document.Control?.Dispose();
        }

        protected void RaiseActivated(BaseDocument document)
        {
            if (document == null || ActiveDocument == document) return;
            ActiveDocument = document;
            DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
        }

        internal void AttachTo(Control container)
        {
            if (Host == null) Host = CreateHost();
            if (Host.Parent == container) return;
            Host.Dock = DockStyle.Fill;
            container.Controls.Add(Host);
            Host.BringToFront();
        }

        internal void Detach() => Host?.Parent?.Controls.Remove(Host);

        internal virtual void CaptionChanged(BaseDocument document) { }
        protected virtual BaseDocument CreateDocument() => new BaseDocument();
        protected abstract Control CreateHost();
        protected abstract void OnDocumentAdded(BaseDocument document);
        protected abstract void OnDocumentRemoved(BaseDocument document);
        protected abstract void ShowDocument(BaseDocument document);

        /// <summary>A form shown as a document loses its frame and sits inside the view.</summary>
        protected static void Embed(Control control)
        {
            if (control is Form form)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Visible = true;
            }
            control.Dock = DockStyle.Fill;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>Documents as tabs; the × on a tab (or a middle click) closes it.</summary>
    public class TabbedView : BaseView
    {
        private TabControl tabs;
        private readonly Dictionary<BaseDocument, TabPage> pages = new Dictionary<BaseDocument, TabPage>();

        public TabbedView() { }
        public TabbedView(IContainer container) { container?.Add(this); }

        public DockingViewStyle Style { get; set; }

        protected override Control CreateHost()
        {
            tabs = new TabControl { DrawMode = TabDrawMode.OwnerDrawFixed, Padding = new Point(18, 4) };
            tabs.DrawItem += (s, e) =>
            {
                Rectangle r = tabs.GetTabRect(e.Index);
                TextRenderer.DrawText(e.Graphics, tabs.TabPages[e.Index].Text, tabs.Font, new Rectangle(r.X + 4, r.Y, r.Width - 20, r.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(e.Graphics, "×", tabs.Font, CloseBox(r), SystemColors.ControlDarkDark, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            };
            tabs.MouseUp += (s, e) =>
            {
                for (int i = 0; i < tabs.TabCount; i++)
                {
                    Rectangle r = tabs.GetTabRect(i);
                    if (!r.Contains(e.Location)) continue;
                    if (e.Button == MouseButtons.Middle || (e.Button == MouseButtons.Left && CloseBox(r).Contains(e.Location)))
                        CloseDocument(pages.First(p => p.Value == tabs.TabPages[i]).Key);
                    break;
                }
            };
            tabs.SelectedIndexChanged += (s, e) => RaiseActivated(pages.FirstOrDefault(p => p.Value == tabs.SelectedTab).Key);
            foreach (BaseDocument document in Documents.Where(d => d.Control != null && !pages.ContainsKey(d))) OnDocumentAdded(document);
            return tabs;
        }

        private static Rectangle CloseBox(Rectangle tab) => new Rectangle(tab.Right - 18, tab.Top, 16, tab.Height);

        protected override void OnDocumentAdded(BaseDocument document)
        {
            if (tabs == null) return;
            TabPage page = new TabPage(document.Caption ?? "");
            Embed(document.Control);
            page.Controls.Add(document.Control);
            pages[document] = page;
            tabs.TabPages.Add(page);
        }

        protected override void OnDocumentRemoved(BaseDocument document)
        {
            if (!pages.TryGetValue(document, out TabPage page)) return;
            pages.Remove(document);
            page.Controls.Remove(document.Control);
            tabs.TabPages.Remove(page);
            page.Dispose();
        }

        protected override void ShowDocument(BaseDocument document)
        {
            if (pages.TryGetValue(document, out TabPage page)) tabs.SelectedTab = page;
        }

        internal override void CaptionChanged(BaseDocument document)
        {
            if (pages.TryGetValue(document, out TabPage page)) page.Text = document.Caption ?? "";
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
    /// <summary>A screen (content container) of the tile view.</summary>
    public interface IContentContainer
    {
        string Name { get; set; }
    }

    /// <summary>A document of the tile view; its control is asked for (QueryControl) when it is first shown.</summary>
    public class Document : BaseDocument
    {
        public string ActionCaption { get; set; }
    }

    public abstract class BaseTile : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public Document Document { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Tile : BaseTile
    {
    }

    public class TileContainer : Component, IContentContainer, ISupportInitialize
    {
        private readonly Dictionary<BaseTile, int> ids = new Dictionary<BaseTile, int>();
        public string Name { get; set; }
        public List<BaseTile> Items { get; } = new List<BaseTile>();
        public void SetID(BaseTile tile, int id) => ids[tile] = id;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PageGroup : Component, IContentContainer, ISupportInitialize
    {
        public string Name { get; set; }
        public List<Document> Items { get; } = new List<Document>();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TileContainerProperties
    {
        public Padding ItemPadding { get; set; }
    }

    /// <summary>
    /// Tiles for the documents; clicking a tile shows its document, asking the QueryControl handler for its control the
    /// first time. A back button above a shown document returns to the tiles.
    /// </summary>
    public class WindowsUIView : BaseView
    {
        private FlowLayoutPanel tilePanel;
        private Panel documentPanel, contentPanel;
        private Label captionLabel;
        private bool showingTiles = true;

        public List<IContentContainer> ContentContainers { get; } = new List<IContentContainer>();
        public List<BaseTile> Tiles { get; } = new List<BaseTile>();
        public TileContainerProperties TileContainerProperties { get; } = new TileContainerProperties();
        /// <summary>
        /// UseSplashScreen is stored but never read in this stub, so nothing is shown while the
        /// QueryControl handler builds a document's control, whereas DevExpress can show a loading
        /// splash screen at that point.
        /// </summary>
        public DefaultBoolean UseSplashScreen { get; set; }

        protected override BaseDocument CreateDocument() => new Document();

        /// <summary>The designer fills tiles and documents after the view is attached; the tiles are built when it is done.</summary>
        protected override void OnEndInit()
        {
            if (Host != null && showingTiles) FillTiles();
        }

        protected override Control CreateHost()
        {
            Panel host = new Panel();
            tilePanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(24) };
            documentPanel = new Panel { Dock = DockStyle.Fill, Visible = false };
            contentPanel = new Panel { Dock = DockStyle.Fill };
            Panel header = new Panel { Dock = DockStyle.Top, Height = 36 };
            Button back = new Button { Text = "←", Width = 36, Dock = DockStyle.Left, FlatStyle = FlatStyle.Flat };
            back.Click += (s, e) => ShowTiles();
            captionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Control.DefaultFont.FontFamily, 12f) };
            header.Controls.Add(captionLabel);
            header.Controls.Add(back);
            documentPanel.Controls.Add(contentPanel);
            documentPanel.Controls.Add(header);
            host.Controls.Add(documentPanel);
            host.Controls.Add(tilePanel);
            FillTiles();
            return host;
        }

        private void FillTiles()
        {
            tilePanel.Controls.Clear();
            TileContainer container = ContentContainers.OfType<TileContainer>().FirstOrDefault();
            IEnumerable<BaseTile> tiles = container != null && container.Items.Count > 0 ? container.Items : Tiles;
            foreach (BaseTile tile in tiles)
            {
                Button button = new Button
                {
                    Text = tile.Document?.Caption ?? tile.Name,
                    Size = new Size(180, 96),
                    Margin = TileContainerProperties.ItemPadding == Padding.Empty ? new Padding(8) : TileContainerProperties.ItemPadding,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.SteelBlue,
                    ForeColor = Color.White,
                    Font = new Font(Control.DefaultFont.FontFamily, 11f),
                    TextAlign = ContentAlignment.BottomLeft,
                };
                button.Click += (s, e) => ActivateDocument(tile.Document);
                tilePanel.Controls.Add(button);
            }
        }

        private void ShowTiles()
        {
            if (Host == null) return;
            FillTiles();
            showingTiles = true;
            documentPanel.Visible = false;
            tilePanel.Visible = true;
            tilePanel.BringToFront();
        }

        protected override void OnDocumentAdded(BaseDocument document) => ShowDocument(document);
        protected override void OnDocumentRemoved(BaseDocument document)
        {
            if (contentPanel != null && document.Control != null && contentPanel.Contains(document.Control)) ShowTiles();
        }

        protected override void ShowDocument(BaseDocument document)
        {
            if (Host == null || document.Control == null) return;
            contentPanel.SuspendLayout();
            foreach (Control shown in contentPanel.Controls.Cast<Control>().ToArray()) contentPanel.Controls.Remove(shown);
            Embed(document.Control);
            contentPanel.Controls.Add(document.Control);
            contentPanel.ResumeLayout(true);
            captionLabel.Text = document.Caption ?? "";
            showingTiles = false;
            tilePanel.Visible = false;
            documentPanel.Visible = true;
            documentPanel.BringToFront();
        }

        internal override void CaptionChanged(BaseDocument document)
        {
            if (captionLabel != null && ActiveDocument == document) captionLabel.Text = document.Caption ?? "";
        }
    }
}
