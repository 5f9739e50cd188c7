/*
 * Main window that shows a fixed list of sample items and opens the add dialog when its button is
 * clicked.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace AvaloniaValidationSample;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();

        // Each seed password has three characters, the shortest the Item setter accepts, and the
        // first two entries share Id 1.
        var data= new List<Item>
        {
            new Item { Id = 1, Password = "123", Text = "12345" },
            new Item { Id = 1, Password = "123", Text = "12345" },
            new Item { Id = 2, Password = "333", Text = "55" },
            new Item { Id = 3, Password = "444", Text = "66" },
        };
        ItemsListBox.ItemsSource = data;
    }

    private void AddItem_OnClick(object? sender, RoutedEventArgs e)
    {
        var win = new AddItem();
        // Opens the dialog modally over this window; the returned task isn't awaited, so the
        // handler returns at once.
        win.ShowDialog(this);
    }
}
