/*
 * Dialog window whose form binds to a fresh Item it creates when constructed.
 */
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;

namespace AvaloniaValidationSample;

public partial class AddItem : Window
{
    public AddItem()
    {
        InitializeComponent();
        DataContext = new Item();
    }
}
