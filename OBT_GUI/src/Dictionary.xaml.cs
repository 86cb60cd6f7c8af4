using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GongSolutions.Wpf.DragDrop;
using OBTEditor;
using System.Xml.Serialization;
using System.Linq;

namespace OBT_GUI
{
    /// <summary>
    /// Defines the interactions between the PC-Based GUI controls
    /// and the GUI XAML file.
    /// </summary>
    public partial class MyResourceDictionary : ResourceDictionary
    {
        public MyResourceDictionary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A left click opens the button's context menu, which normally needs a right click;
        /// PlacementTarget is set so the menu appears at the button and so the delete handler can
        /// find the button again.
        /// </summary>
        void button_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement item = sender as FrameworkElement;

            if (item != null)
            {
                item.ContextMenu.PlacementTarget = item;
                item.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Walks from the menu item to its context menu, then to the button the menu was placed on,
        /// and selects the tree item containing that button so RemoveCommand acts on the row that
        /// was clicked.
        /// </summary>
        void deleteMenu_Click(object sender, RoutedEventArgs e)
        {
            var cortMenuParent = sender as MenuItem;
            Button btn = null;
            if (cortMenuParent != null)
            {
                btn = ((ContextMenu)cortMenuParent.Parent).PlacementTarget as Button;
            }

            if (btn != null)
            {
                var tt = VisualUpwardSearch(btn);
                if (tt != null)
                {
                    // Selecting the row must happen before RemoveCommand, which works on the
                    // current selection.
                    tt.IsSelected = true;
                    e.Handled = true;
                }

                var theContainer = System.Windows.Application.Current.MainWindow as MainWindow;
                theContainer.RemoveCommand(sender, e);
            }

        }

        void deleteButton_Click(object sender, RoutedEventArgs e)
        {
            var tt = VisualUpwardSearch(e.OriginalSource as DependencyObject);
            if (tt != null)
            {
                tt.IsSelected = true;
                e.Handled = true;
            }

            var theContainer = System.Windows.Application.Current.MainWindow as MainWindow;
            theContainer.RemoveCommand(sender, e);
        }

        /// <summary>
        /// Climbs the visual tree until a TreeViewItem is found; returns null if the element is not
        /// inside one.
        /// </summary>
        static TreeViewItem VisualUpwardSearch(DependencyObject source)
        {
            while (source != null && !(source is TreeViewItem))
                source = VisualTreeHelper.GetParent(source);

            return source as TreeViewItem;
        }
    }
    
    /// <summary>
    /// Drop handler for the command tree: dragging an existing Command moves it, while dragging a
    /// CommandType from the palette creates a new command.
    /// </summary>
    class DragDropOBT : OBT, IDropTarget
    {
    
        /// <summary>
        /// A null target means a drop on empty space, so the top-level CommandTree becomes the
        /// parent.
        /// </summary>
        Command getCommandParent(Command cmd)
        {
            if (cmd == null)
            {
                return CommandTree;
            }
            else
            {
                return cmd.Parent;
            }
        }

        /// <summary>
        /// Moves are only allowed within the same collection, so a command can be reordered among
        /// its siblings but not moved to another parent.
        /// </summary>
        bool CanMoveInsert(IDropInfo dropInfo)
        {
            if (dropInfo.TargetCollection != dropInfo.DragInfo.SourceCollection)
            {
                return false;
            }            
            return true;
        }

        /// <summary>
        /// Moving an existing command into another command is never allowed; only new commands can
        /// be dropped into a command.
        /// </summary>
        bool CanMoveInsertInto(IDropInfo dropInfo)
        {
            return false;
        }

        /// <summary>
        /// The parent of the target decides whether the new command type may be inserted beside the
        /// target.
        /// </summary>
        bool CanCopyInsert(IDropInfo dropInfo)
        {
            CommandType comType = dropInfo.DragInfo.SourceItem as CommandType;
            return getCommandParent(dropInfo.TargetItem as Command).canInsert(comType);
        }

        bool CanCopyInsertInto(IDropInfo dropInfo)
        {
            CommandType comType = dropInfo.DragInfo.SourceItem as CommandType;
            return (dropInfo.TargetItem as Command).canInsert(comType);
        }

        bool CanInsert(IDropInfo dropInfo)
        {
            if (dropInfo.DragInfo.SourceItem is Command)
            {
                return CanMoveInsert(dropInfo);
            }
            else if (dropInfo.DragInfo.SourceItem is CommandType)
            {
                return CanCopyInsert(dropInfo);
            }            
            return false;
        }

        bool CanInsertInto(IDropInfo dropInfo)
        {            
            if (dropInfo.DragInfo.SourceItem is Command)
            {
                return CanMoveInsertInto(dropInfo);
            }
            else if (dropInfo.DragInfo.SourceItem is CommandType)
            {
                return CanCopyInsertInto(dropInfo);
            }            
            return false;
        }

        /// <summary>
        /// Near the top or bottom edge of an item, or over empty space, the drop inserts beside;
        /// over the middle it inserts into that item as a child, shown by a highlight instead of an
        /// insert line.
        /// </summary>
        void IDropTarget.DragOver(IDropInfo dropInfo)
        {
            if (dropInfo == null)
            {
                return;
            }
            else if (dropInfo.TargetItem == null)
            {
                if (CanInsert(dropInfo))
                {
                    dropInfo.Effects = dropInfo.DragInfo.SourceItem is Command ? 
                        DragDropEffects.Move : DragDropEffects.Copy;
                    dropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
                }
                else
                {
                    dropInfo.Effects = DragDropEffects.None;
                    dropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
                }
            }
            else if (dropInfo.NearTheTop || dropInfo.NearTheBtm)
            {
                if (CanInsert(dropInfo))
                {
                    dropInfo.Effects = dropInfo.DragInfo.SourceItem is Command ? 
                        DragDropEffects.Move : DragDropEffects.Copy;
                    dropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
                }
                else
                {
                    dropInfo.Effects = DragDropEffects.None;
                    dropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
                }
            }
            else
            {
                if (CanInsertInto(dropInfo))
                {
                    dropInfo.Effects = dropInfo.DragInfo.SourceItem is Command ? 
                        DragDropEffects.Move : DragDropEffects.Copy;
                    dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                }
                else
                {
                    dropInfo.Effects = DragDropEffects.None;
                    dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                }
            }            
        }

        void DoInsert(IDropInfo dropInfo)
        {
            int insertIndex = dropInfo.InsertIndex;
            IEnumerable<object> data = Enumerable.Repeat(dropInfo.Data, 1);
            IList collection = dropInfo.TargetCollection as IList;

            if (dropInfo.DragInfo.SourceItem is Command)
            {
                IList sourceCollection = dropInfo.DragInfo.SourceCollection as IList;
                // The item is removed before inserting; when it came from earlier in the same list
                // the target index shifts down by one. For example, moving index 1 to insert index
                // 4 in one list inserts at 3.
                int sourceIndex = sourceCollection.IndexOf(dropInfo.DragInfo.SourceItem);
                if (sourceIndex != -1)
                {
                    sourceCollection.RemoveAt(sourceIndex);
                    if (sourceCollection == collection && sourceIndex < insertIndex)
                    {
                        insertIndex--;
                    }
                }
                Command cmd = dropInfo.DragInfo.SourceItem as Command;
                collection.Insert(insertIndex++, cmd);
                cmd.moved();
                this.SetPropertyChanged("CommandTree");
            }
            else
            {
                CommandType sourceItem = dropInfo.DragInfo.SourceItem as CommandType;
                // The new command is parented to the target's parent, or to CommandTree for a drop
                // on empty space, matching the collection it is inserted into.
                Command newCommand = sourceItem.createCommand(this, getCommandParent(dropInfo.TargetItem as Command));

                collection.Insert(insertIndex++, newCommand);
                // newCreated must run before added so default values exist when the command checks
                // its position in the tree.
                newCommand.newCreated();  // give command a chance to set default values
                newCommand.added();       // tell it it has been added to the tree so it can check for odd cases
                this.SetPropertyChanged("CommandTree");
            }
        }

        void DoInsertInto(IDropInfo dropInfo)
        {
            int insertIndex = dropInfo.InsertIndex;
            IEnumerable<object> data = Enumerable.Repeat(dropInfo.Data, 1);
            IList collection = dropInfo.TargetCollection as IList;

            // if we are moving command, find where it is and remove it.  If
            // the move is to the same collection and it is above the place we are inserting
            // into the array make sure we decrement the insert location.
            if(dropInfo.DragInfo.SourceItem is Command)
            {
                IList sourceCollection = dropInfo.DragInfo.SourceCollection as IList;
                int sourceIndex = sourceCollection.IndexOf(dropInfo.DragInfo.SourceItem);
                if( sourceIndex != -1 )
                {
                    sourceCollection.RemoveAt(sourceIndex);
                    if( sourceCollection == collection && sourceIndex < insertIndex )
                    {
                        insertIndex--;
                    }
                }
                Command cmd = dropInfo.DragInfo.SourceItem as Command;
                (dropInfo.TargetItem as Command).Commands.Add(cmd);
                cmd.moved();
                this.SetPropertyChanged("CommandTree");
            }
            else 
            {
                CommandType sourceItem = dropInfo.DragInfo.SourceItem as CommandType;
                Command newCommand = sourceItem.createCommand(this, dropInfo.TargetItem as Command);

                (dropInfo.TargetItem as Command).Commands.Add(newCommand);
                newCommand.newCreated();  // give command a chance to set default values
                newCommand.added();       // tell it it has been added to the tree so it can check for odd cases
                this.SetPropertyChanged("CommandTree");
            }
        }

        /// <summary>
        /// Drop repeats the DragOver decisions so a drop is only performed where the hover showed
        /// it was allowed.
        /// </summary>
        void IDropTarget.Drop(IDropInfo dropInfo)
        {
            if (dropInfo != null)
            {
                if (dropInfo.TargetItem == null)
                {
                    if (CanInsert(dropInfo))
                    {
                        DoInsert(dropInfo);
                    }
                }
                else if (dropInfo.NearTheTop || dropInfo.NearTheBtm)
                {
                    if (CanInsert(dropInfo))
                    {
                        DoInsert(dropInfo);
                    }
                }
                else
                {
                    if (CanInsertInto(dropInfo))
                    {
                        DoInsertInto(dropInfo);
                    }
                }
            }
        }       
    }
}
