/*
 * Static helpers for this form each take a WinForms object typed as object, cast it to the
 * expected type, and then set one property, add one event handler, add a range of items, or call
 * one layout or initialization method. The getters hand back live collections (grid columns, tool
 * strip items, drop-down items, child controls), which the matching AddRange helpers expect as
 * their first argument. Each helper is marked NoInlining, so the JIT keeps it as its own call
 * frame. A wrong type makes the cast throw InvalidCastException, and a null target gets through
 * the cast but then throws NullReferenceException on member access.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Quatevia.GENRSA.Fenetres
{
    public partial class ParamAutomatisation : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromRgb(int red, int green, int blue)
        {
            // Alpha is fixed at 255, so the colour is fully opaque; for example (255, 0, 0) gives
            // opaque red. Any component outside 0 to 255 makes Color.FromArgb throw
            // ArgumentException.
            return Color.FromArgb(red, green, blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetControlColor()
        {
            // SystemColors.Control is read on every call, so the value follows the current system
            // theme instead of being cached here.
            return SystemColors.Control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object control, Color value)
        {
            ((Control)control).BackColor = value;
        }

        /// <summary>
        /// TextBoxBase treats 0 as the system maximum length, and a negative value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxLength(object textBox, int value)
        {
            ((TextBoxBase)textBox).MaxLength = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonTabStop(object radioButton, bool value)
        {
            ((RadioButton)radioButton).TabStop = value;
        }

        /// <summary>
        /// The handler must really be an EventHandler; another delegate type fails the cast before
        /// anything is subscribed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object radioButton, object handler)
        {
            ((RadioButton)radioButton).CheckedChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode value)
        {
            ((DataGridView)grid).ColumnHeadersHeightSizeMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object grid)
        {
            // The returned collection is the grid's live collection, so columns added through
            // AddGridColumns show up in the grid at once.
            return ((DataGridView)grid).Columns;
        }

        /// <summary>
        /// The second argument must be an actual DataGridViewColumn[] array; an object[] holding
        /// columns still fails the array cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddGridColumns(object columns, object newColumns)
        {
            ((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])newColumns);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridEditMode(object grid, DataGridViewEditMode value)
        {
            ((DataGridView)grid).EditMode = value;
        }

        /// <summary>
        /// When VirtualMode is true, the grid asks for the values of unbound cells through its
        /// CellValueNeeded event instead of storing them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridVirtualMode(object grid, bool value)
        {
            ((DataGridView)grid).VirtualMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataPropertyName(object column, object value)
        {
            ((DataGridViewColumn)column).DataPropertyName = (string)value;
        }

        /// <summary>
        /// Freezing a DataGridView column also freezes every column to its left in display order,
        /// so they stay in place during horizontal scrolling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandFrozen(object band, bool value)
        {
            ((DataGridViewBand)band).Frozen = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnHeaderText(object column, object value)
        {
            ((DataGridViewColumn)column).HeaderText = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object column, object value)
        {
            ((DataGridViewColumn)column).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object column, int value)
        {
            ((DataGridViewColumn)column).Width = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            // Like GetGridColumns, this returns the live item collection, and AddToolStripItems
            // fills it in place.
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The second argument must be a ToolStripItem[] array, so that the whole range is added in
        /// one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object items, object newItems)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object item)
        {
            // The cast needs a ToolStripDropDownItem, such as a menu item; a plain ToolStripItem
            // has no drop-down collection and fails here.
            return ((ToolStripDropDownItem)item).DropDownItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemName(object item, object value)
        {
            ((ToolStripItem)item).Name = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemSize(object item, Size value)
        {
            ((ToolStripItem)item).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object item, object value)
        {
            ((ToolStripItem)item).Text = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        /// <summary>
        /// AutoScaleDimensions only takes effect together with the AutoScaleMode set by
        /// SetAutoScaleMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object container, SizeF value)
        {
            ((ContainerControl)container).AutoScaleDimensions = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, AutoScaleMode value)
        {
            ((ContainerControl)container).AutoScaleMode = value;
        }

        /// <summary>
        /// ClientSize sets the inner area of the form without its border and title bar, so the
        /// outer size comes out larger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        /// <summary>
        /// The form uses this strip for menu keyboard activation and for MDI menu merging; the
        /// strip is not added to the form's controls here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMainMenuStrip(object form, object menuStrip)
        {
            ((Form)form).MainMenuStrip = (MenuStrip)menuStrip;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object value)
        {
            ((Control)control).Name = (string)value;
        }

        /// <summary>
        /// StartPosition only matters if it is set before the form is first shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, FormStartPosition value)
        {
            ((Form)form).StartPosition = value;
        }

        /// <summary>
        /// Load handlers run once, before the form is displayed for the first time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Passing false resumes layout without laying out pending changes, which is why
        /// PerformControlLayout is there to force the layout afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// EndInit closes a BeginInit on the same component, for example a DataGridView, which
        /// applies the property changes it had held back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialization(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// This does the same as ResumeControlLayout: it calls ResumeLayout with the given flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeLayoutOfControl(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// This forces an immediate layout of the control and its children, just like
        /// PerformControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformLayoutOfControl(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
