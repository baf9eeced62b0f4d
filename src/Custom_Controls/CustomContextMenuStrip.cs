/*
 * Builds a skinned drop-down button whose list is a context menu of entries, with keyboard, wheel
 * and hover navigation, optional per-item remove icons and live preset preview. CustomDropDown
 * owns a CustomContextMenuStrip and a CustomStripRenderer. Clicking the button highlights the
 * checked item, optionally shows ProfileInfoForm and loads the highlighted profile's data into
 * DPSDriverManager, then opens the menu. The checked item is the committed choice and the Selected
 * item is the highlight; the renderer paints the two states differently and the index helpers read
 * them back. Arrow keys restart the menu's timer so that mouse moves are ignored for 500 ms.
 * Closing without a commit reloads the checked profile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Timers;
using Timer = System.Timers.Timer;

namespace DPSApp2.Custom_Controls
{    
    /// <summary>
    /// Carries the item a removal or highlight refers to; CustomDropDown fills it before raising
    /// SelectionRemoved or SelectionHilited.
    /// </summary>
    class MenuItemEventArgs : EventArgs
    {
        public ToolStripMenuItem SelectedMenuItem { get; set; }
    }

    /// <summary>
    /// Context menu that can skip its base mouse-move handling for a while, so a resting cursor
    /// doesn't pull the highlight away from where the keyboard put it.
    /// </summary>
    class CustomContextMenuStrip : ContextMenuStrip
    {
        Timer fNoHoverTimer;
        public Timer NoHoverTimer { get { return fNoHoverTimer; } }
        public CustomContextMenuStrip()
        {
            // 500 ms interval; CustomDropDown starts it on arrow-key release, and Enabled stays
            // true until the first Elapsed.
            fNoHoverTimer = new Timer(500);
            fNoHoverTimer.Elapsed += new ElapsedEventHandler(OnNoHoverTimerElapsed);
        }

        void OnNoHoverTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping on the first tick makes the timer one-shot; Enabled turning false ends the
            // ignore window.
            fNoHoverTimer.Stop();
        }
        protected override void OnMouseMove(MouseEventArgs mea)
        {
            // While the window is open the base handler never sees the move, so the highlight
            // stays on the keyboard's item.
            if (!fNoHoverTimer.Enabled)
                base.OnMouseMove(mea);
        }
    }
    /// <summary>
    /// Button that opens fMenu over its own top-left corner and reports commits, removals and
    /// highlights through its three events.
    /// </summary>
    class CustomDropDown : Button
    {
        CustomContextMenuStrip fMenu = new CustomContextMenuStrip();
        CustomStripRenderer fMenuRenderer = new CustomStripRenderer();
        /// <summary>
        /// Created on first use by ShowInfoFormForItem and reused; menu closing only hides it.
        /// </summary>
        ProfileInfoForm fProfileInfo;

        public event ChangedEventHandler SelectionChanged;
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        public event RemovedEventHandler SelectionRemoved;
        protected virtual void OnSelectionRemoved(MenuItemEventArgs e)
        {
            if (SelectionRemoved != null)
                SelectionRemoved(this, e);
        }
        public event HilitedEventHandler SelectionHilited;
        protected virtual void OnSelectionHilited(MenuItemEventArgs e)
        {
            if (SelectionHilited != null)
                SelectionHilited(this, e);
        }
        /// <summary>
        /// Read by AddMenuItem when an item is added, so changing it later doesn't alter items
        /// already in the list.
        /// </summary>
        public bool HasRemoveButton { get; set; }
        public bool MouseHoverEnabled { get; set; }
        /// <summary>
        /// When true, preview code casts every item Tag straight to ProfileInfo, so items need that
        /// tag.
        /// </summary>
        public bool PreviewProfile { get; set; }
        /// <summary>
        /// Set by a committed click and read, then cleared, by OnMenuClosed to tell a commit from a
        /// dismissal.
        /// </summary>
        public bool ProfileSelected { get; set; }
        /// <summary>
        /// Menu width and maximum size copy the button's Width here, at creation, so resizing the
        /// button later leaves the menu as it was.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Exceptions from skinning or setup are caught and ignored, so creation goes on but
            // the steps after the failing one are skipped.
            try
            {
                // standard properties
                SetSkin();

                this.FlatStyle = FlatStyle.Flat;
                this.FlatAppearance.BorderSize = 0;
                this.BackgroundImageLayout = ImageLayout.Stretch;
                this.TextAlign = ContentAlignment.MiddleLeft;
                this.ImageAlign = ContentAlignment.MiddleRight;

                // handlers
                fMenu.ShowCheckMargin = false;
                fMenu.ShowImageMargin = false;
                fMenu.RenderMode = ToolStripRenderMode.Professional;
                fMenu.Renderer = fMenuRenderer;
                // With AutoSize off, the fixed Width and the height computed in AddMenuItem stand.
                fMenu.AutoSize = false;
                fMenu.AutoClose = true;
                fMenu.MouseWheel += new MouseEventHandler(OnMenuMouseWheel);
                fMenu.PreviewKeyDown += new PreviewKeyDownEventHandler(OnMenuPreviewKeyDown);
                fMenu.KeyUp += new KeyEventHandler(OnMenuKeyUp);
                fMenu.Closed += new ToolStripDropDownClosedEventHandler(OnMenuClosed);
                fMenu.Width = this.Width;
                // Height is capped at 400 pixels; e.g. 16 items of 25 pixels plus 4 give 404, held
                // at 400.
                fMenu.MaximumSize = new System.Drawing.Size(this.Width, 400);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Re-reads font, colour and images from SkinManager and rebuilds the renderer's shared
        /// brushes.
        /// </summary>
        public void SetSkin()
        {
            // properties
            this.Font = SkinManager.Instance.SkinFonts.DropDownFont;
            this.ForeColor = SkinManager.Instance.SkinFonts.DropDownFgColor;
            this.BackgroundImage = SkinManager.Instance.DropDownBg;
            this.Image = SkinManager.Instance.DropDownIcon;

            fMenuRenderer.SetSkin();
        }

        /// <summary>
        /// Runs on every close, including the one MenuItemMouseUp triggers, which is why
        /// ProfileSelected is checked.
        /// </summary>
        void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // close info form too
            if (fProfileInfo != null)
                fProfileInfo.Hide();

            // if we have a tracked previewww profile and it wasn't selected
            // load the selected dps preset
            if (PreviewProfile && !ProfileSelected)
            {
                // With nothing checked SelectedMenuItemIndex yields 0, so the first item's profile
                // is reloaded.
                ToolStripMenuItem item = fMenu.Items[SelectedMenuItemIndex()] as ToolStripMenuItem;
                ProfileInfo profileInfo = (ProfileInfo)item.Tag;
                // get model id according to settings
                int ID = (Properties.Settings.Default.ContentType == (int)Properties.Settings.ContentTypes.Music ? profileInfo.ContentType1Id : profileInfo.ContentType2Id);
                // pass selected profile info to dps driver
                string data = ProfileDb2Manager.Instance.ProfileDataForIdContentType(profileInfo.ProfileId, ID);
                // Puts the committed profile back into the driver so the last previewed one
                // doesn't stay loaded.
                DPSDriverManager.Instance.DPSLoadPresetBuffer(data);

                MenuItemEventArgs arg = new MenuItemEventArgs()
                {
                    SelectedMenuItem = item
                };
                // After a dismissal, listeners get the checked item, not the last highlighted one.
                OnSelectionHilited(arg);
            }

            // Cleared on every close so the next opening starts uncommitted.
            ProfileSelected = false;
        }

        void OnMenuPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Enter as an input key lets it reach OnMenuKeyUp instead of being handled as
            // a dialog key.
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Enter))
                e.IsInputKey = true;
        }
        /// <summary>
        /// Enter becomes a synthetic mouse-up at X 0, which falls left of the remove icon and so
        /// commits, as long as the item is wider than it is tall.
        /// </summary>
        void OnMenuKeyUp(object sender, KeyEventArgs e)
        {
            // On key release the menu has already moved the highlight, so HilitedMenuItemIndex
            // reads the new item.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
            {
                // Stop then Start restarts a full 500 ms window even if one is running.
                fMenu.NoHoverTimer.Stop();
                fMenu.NoHoverTimer.Start();
                ShowInfoFormForItem(HilitedMenuItemIndex());
                PreviewProfileForItem(HilitedMenuItemIndex());
            }
            // simulate mouse click if pressed enter
            else if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Enter))
                MenuItemMouseUp(fMenu.Items[HilitedMenuItemIndex()], new MouseEventArgs(MouseButtons.None, 1, 0, 0, 0));
        }

        /// <summary>
        /// Highlights the checked item before the info form and preview read the highlight, then
        /// shows the menu.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // An empty list has nothing to show or preview.
            if (fMenu.Items.Count == 0)
                return;

            // select actual menu item
            ((ToolStripMenuItem)fMenu.Items[SelectedMenuItemIndex()]).Select();

            // show info form for selected item
            ShowInfoFormForItem(HilitedMenuItemIndex());
            PreviewProfileForItem(HilitedMenuItemIndex());

            // Point (0,0) is relative to the button, so the menu opens over the button's top-left
            // corner.
            fMenu.Show(this, new Point(0, 0));
        }

        /// <summary>
        /// Each wheel event sends one arrow keystroke to the active window, up for positive Delta
        /// and down otherwise, including 0, so scrolling moves the highlight like the arrow keys.
        /// </summary>
        void OnMenuMouseWheel(object sender, MouseEventArgs e)
        {
            // Raises the button's own MouseWheel event with the menu's arguments.
            base.OnMouseWheel(e);

            SendKeys.Send((e.Delta > 0) ? "{UP}" : "{DOWN}");
        }

        /// <summary>
        /// Captions double as item Names and keys, so a caption already present is ignored and
        /// duplicates are never added.
        /// </summary>
        public void AddMenuItem(string caption, object tag = null)
        {
            if (!fMenu.Items.ContainsKey(caption))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(caption)
                {
                    Name = caption,
                    Tag = tag,
                    AutoSize = false,
                    Width = this.Width,
                };
                // A non-null Image marks the item removable: the renderer draws it and
                // MenuItemMouseUp hit-tests it.
                if (HasRemoveButton)
                    item.Image = SkinManager.Instance.CloseBtn;
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                item.TextAlign = ContentAlignment.MiddleLeft;
                item.ImageAlign = ContentAlignment.MiddleRight;
                item.MouseUp += new MouseEventHandler(MenuItemMouseUp);
                // Hover handling is wired only if enabled at add time.
                if (MouseHoverEnabled)
                    item.MouseHover += new EventHandler(MenuItemMouseHover);
                fMenu.Items.Add(item);
                // Assumes every item is as tall as the first; e.g. 3 items of 22 pixels give 70.
                fMenu.Height = fMenu.Items.Count * fMenu.Items[0].Height + 4;
            }
        }
        /// <summary>
        /// Does nothing unless hover is enabled; places the form right of the button, 10 pixels
        /// below its top, in screen coordinates.
        /// </summary>
        void ShowInfoFormForItem(int itemIndex)
        {
            if (!MouseHoverEnabled)
                return;

            ToolStripMenuItem item = fMenu.Items[itemIndex] as ToolStripMenuItem;

            // create / move info form
            if (fProfileInfo == null)
                fProfileInfo = new ProfileInfoForm();
            else
                fProfileInfo.BringToFront();
            // Other tags set only the name, leaving the previous description and image on the
            // form.
            if (item.Tag is ProfileInfo)
            {
                ProfileInfo pi = (ProfileInfo)item.Tag;
                fProfileInfo.ProfileName = pi.ModelName;
                fProfileInfo.ProfileInfo = pi.Description;
                fProfileInfo.ProfileImg = ProfileDb2Manager.Instance.ImageForName(pi.ImageName);
            }
            else
                fProfileInfo.ProfileName = item.Name;
            // Right and Top are in the parent's coordinates, so the parent converts them to
            // screen.
            fProfileInfo.Location = this.Parent.PointToScreen(new Point(this.Right, this.Top + 10));
            
            fProfileInfo.Show();
            fProfileInfo.BringToFront();
        }
        /// <summary>
        /// Loads the highlighted item's profile without committing it; OnMenuClosed reverts this
        /// unless a click commits.
        /// </summary>
        void PreviewProfileForItem(int itemIndex)
        {
            if (PreviewProfile)
            {
                ToolStripMenuItem item = fMenu.Items[itemIndex] as ToolStripMenuItem;
                ProfileInfo profileInfo = (ProfileInfo)item.Tag;
                // get model id according to settings
                int ID = (Properties.Settings.Default.ContentType == (int)Properties.Settings.ContentTypes.Music ? profileInfo.ContentType1Id : profileInfo.ContentType2Id);
                // pass selected profile info to dps driver
                string data = ProfileDb2Manager.Instance.ProfileDataForIdContentType(profileInfo.ProfileId, ID);
                DPSDriverManager.Instance.DPSLoadPresetBuffer(data);

                MenuItemEventArgs arg = new MenuItemEventArgs() 
                { 
                    SelectedMenuItem = item 
                };
                OnSelectionHilited(arg);
            }
        }
        
        /// <summary>
        /// Sets the caption and checks only the item at idx; an out-of-range idx throws before
        /// anything is cleared.
        /// </summary>
        public void SelectMenuItem(int idx)
        {
            this.Text = fMenu.Items[idx].Text;
            ClearAllSelections();
            ((ToolStripMenuItem)fMenu.Items[idx]).Checked = true;
        }
        /// <summary>
        /// Matches by Text, so every item with that text is checked and, with no match, none is;
        /// the caption is set either way.
        /// </summary>
        public void SelectMenuItem(string text)
        {
            this.Text = text;

            foreach (ToolStripMenuItem item in fMenu.Items)
                item.Checked = (item.Text == text);
        }
        /// <summary>
        /// Returns the last checked item's index, or 0 when none is checked or the list is empty,
        /// the same as for the first item.
        /// </summary>
        public int SelectedMenuItemIndex()
        {
            int retIdx = 0;
            foreach (ToolStripMenuItem item in fMenu.Items)
            {
                if (item.Checked)
                    retIdx = fMenu.Items.IndexOf(item);
            }
            return retIdx;
        }
        /// <summary>
        /// Null when nothing is checked.
        /// </summary>
        public object SelectedMenuItemTag()
        {
            object retTag = null;
            foreach (ToolStripMenuItem item in fMenu.Items)
            {
                if (item.Checked)
                    retTag = item.Tag;
            }
            return retTag;
        }
        /// <summary>
        /// Same scan over Selected, the highlight; 0 when nothing is highlighted.
        /// </summary>
        public int HilitedMenuItemIndex()
        {
            int retIdx = 0;
            foreach (ToolStripMenuItem item in fMenu.Items)
            {
                if (item.Selected)
                    retIdx = fMenu.Items.IndexOf(item);
            }
            return retIdx;
        }

        public int ItemCount()
        {
            return fMenu.Items.Count;
        }
        /// <summary>
        /// Items added through this collection skip AddMenuItem's sizing and handler wiring.
        /// </summary>
        public ToolStripItemCollection MenuItems { get { return fMenu.Items; } }

        /// <summary>
        /// Leaves fMenu.Height and the button caption unchanged.
        /// </summary>
        public void Clear()
        {
            fMenu.Items.Clear();
        }
        /// <summary>
        /// Casts each entry, so the list must hold only ToolStripMenuItem, as the foreach loops
        /// above also require.
        /// </summary>
        void ClearAllSelections()
        {
            foreach (object item in fMenu.Items)
                ((ToolStripMenuItem)item).Checked = false;
        }
        /// <summary>
        /// Highlights the hovered item, then follows the keyboard path for info and preview.
        /// </summary>
        void MenuItemMouseHover(object sender, EventArgs e)
        {
            (sender as ToolStripMenuItem).Select();
            ShowInfoFormForItem(HilitedMenuItemIndex());
            PreviewProfileForItem(HilitedMenuItemIndex());
        }
        void MenuItemMouseLeave(object sender, EventArgs e)
        {
            if (MouseHoverEnabled)
            {
                fMenu.AutoClose = true;
                fMenu.Focus();
            }

            if (fProfileInfo != null)
                fProfileInfo.Hide();
        }
        /// <summary>
        /// Chooses remove or commit by position: with an image, X past Width - Height is the icon
        /// square; e.g. width 200, height 24: X above 176 removes.
        /// </summary>
        void MenuItemMouseUp(object sender, MouseEventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if ((item.Image != null) && (e.Location.X > item.Width - item.Height))
            {
                MenuItemEventArgs arg = new MenuItemEventArgs()
                {
                    SelectedMenuItem = item
                };
                // Only raises SelectionRemoved; the item stays in fMenu.
                OnSelectionRemoved(arg);
            }
            else
            {
                this.Text = item.Text;
                SelectMenuItem(item.Text);
                // select and load the selected dps preset
                if (PreviewProfile)
                {
                    ProfileInfo profileInfo = (ProfileInfo)item.Tag;
                    // get model id according to settings
                    int ID = (Properties.Settings.Default.ContentType == (int)Properties.Settings.ContentTypes.Music ? profileInfo.ContentType1Id : profileInfo.ContentType2Id);
                    // pass selected profile info to dps driver
                    string data = ProfileDb2Manager.Instance.ProfileDataForIdContentType(profileInfo.ProfileId, ID);
                    DPSDriverManager.Instance.DPSLoadPresetBuffer(data);
                    // Tells OnMenuClosed, which runs after fMenu.Close below, not to revert the
                    // preset.
                    ProfileSelected = true;

                    MenuItemEventArgs arg = new MenuItemEventArgs()
                    {
                        SelectedMenuItem = item
                    };
                    OnSelectionHilited(arg);
                }
                // Raised after the check state and any preset load, with empty args; handlers read
                // the choice through SelectedMenuItemIndex or SelectedMenuItemTag.
                OnSelectionChanged(EventArgs.Empty);
            }
            // Closing after either branch runs OnMenuClosed, which hides the info form.
            fMenu.Close();
        }
    }
    /// <summary>
    /// Paints items from shared brushes: checked items in the selected colours, highlighted ones
    /// with the hilite background, the rest plain.
    /// </summary>
    class CustomStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Static, so every CustomDropDown shares these and any SetSkin call replaces them for all.
        /// </summary>
        static SolidBrush fFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownFgColor);
        static SolidBrush fBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownBgColor);
        static SolidBrush fSelFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedFgColor);
        static SolidBrush fSelBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedBgColor);
        static SolidBrush fHiliteBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownHiliteColor);
        static Font fTextFont = SkinManager.Instance.SkinFonts.DropDownFont;

        /// <summary>
        /// Disposes and recreates each brush; the font is only re-referenced, not disposed.
        /// </summary>
        public void SetSkin()
        {
            fFgBrush.Dispose();
            fBgBrush.Dispose();
            fSelFgBrush.Dispose();
            fSelBgBrush.Dispose();
            fHiliteBrush.Dispose();
            fFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownFgColor);
            fBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownBgColor);
            fSelFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedFgColor);
            fSelBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedBgColor);
            fHiliteBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownHiliteColor);
            fTextFont = SkinManager.Instance.SkinFonts.DropDownFont;
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderMenuItemBackground(e);

            ToolStripMenuItem item = e.Item as ToolStripMenuItem;
            Rectangle bounds = new Rectangle(Point.Empty, item.Size);

            // background
            SolidBrush brush;
            // Checked wins over Selected, so the committed item keeps its colour while
            // highlighted.
            if (item.Checked)
            {
                brush = fSelBgBrush;
                // The item's BackColor is kept in step with the painted colour.
                item.BackColor = SkinManager.Instance.SkinFonts.DropDownSelectedBgColor;
            }
            else if (item.Selected)
            {
                brush = fHiliteBrush;
                item.BackColor = SkinManager.Instance.SkinFonts.DropDownHiliteColor;
            }
            else
            {
                brush = fBgBrush;
                item.BackColor = SkinManager.Instance.SkinFonts.DropDownBgColor;
            }
            e.Graphics.FillRectangle(brush, bounds);

            // remove button
            if (item.Image != null)
            {
                // Icon sits in a square one item-height wide at the right edge, vertically
                // centred; e.g. 200x24 item, 16-pixel icon: X 176, Y 4.
                Rectangle imgRect = new Rectangle(new Point(item.Width - item.Height,
                    (item.Height - item.Image.Height) / 2), item.Image.Size);
                e.Graphics.DrawImageUnscaled(item.Image, imgRect);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            ToolStripMenuItem item = e.Item as ToolStripMenuItem;
            Rectangle bounds = new Rectangle(Point.Empty, item.Size);

            // text
            SolidBrush brush;
            // Highlighted and checked items share the selected text colour, unlike their
            // backgrounds.
            if (item.Checked || item.Selected)
                brush = fSelFgBrush;
            else
                brush = fFgBrush;

            StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            // The StringFormat only affects measuring with a 200-pixel wrap; drawing starts 4
            // pixels in, e.g. height 24 and text 14 high give Y 5.
            SizeF size = e.Graphics.MeasureString(item.Text, fTextFont, 200, sf);
            e.Graphics.DrawString(item.Text, fTextFont, brush, bounds.X + 4, (bounds.Height - size.Height) / 2 + bounds.Y);
            sf.Dispose();

        }
    }
}
