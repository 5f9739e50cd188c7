/*
 * Tests the main window, its item list and the password rule without a real display. The assembly
 * attribute points Avalonia's headless test runner at this class, and its BuildAvaloniaApp
 * configures the app for headless use. Each UI test shows a fresh MainWindow and finds text boxes
 * in visual-tree order. It then sets their text and checks both the validation-error flag and the
 * bound Item. The last test calls the Item setter directly, outside any window.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using AvaloniaValidationSample;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(AvaloniaValidationSample.Tests.JobTests))]

namespace AvaloniaValidationSample.Tests;

public class JobTests
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    private static MainWindow ShowMainWindow()
    {
        var window = new MainWindow();
        window.Show();
        return window;
    }

    /// <summary>
    /// Returns text boxes in visual-tree order, so the indices depend on layout: in the main window
    /// the first three belong to the first listed row, showing its Id, Password and Text.
    /// </summary>
    private static TextBox[] TextBoxes(Visual root) =>
        root.GetVisualDescendants().OfType<TextBox>().ToArray();

    [AvaloniaFact]
    public void MainWindowListsTheFourSampleItems()
    {
        var window = ShowMainWindow();

        var items = window.FindControl<ListBox>("ItemsListBox")!.Items.Cast<Item>();
        Assert.Equal("AvaloniaValidationSample", window.Title);
        Assert.Equal(new[] { "1 123 12345", "1 123 12345", "2 333 55", "3 444 66" },
            items.Select(i => $"{i.Id} {i.Password} {i.Text}"));
        Assert.Equal(new[] { "1", "123", "12345" }, TextBoxes(window).Take(3).Select(t => t.Text));
    }

    [AvaloniaFact]
    public void ShortPasswordInAListedRowIsFlaggedAndNotStored()
    {
        var window = ShowMainWindow();
        var password = TextBoxes(window)[1];
        var item = (Item)password.DataContext!;

        // Two characters fail the rule, so the binding flags an error and the Item keeps its
        // stored value of 123.
        password.Text = "ab";
        Assert.True(DataValidationErrors.GetHasErrors(password));
        Assert.Equal("123", item.Password);

        password.Text = "abcd";
        Assert.False(DataValidationErrors.GetHasErrors(password));
        Assert.Equal("abcd", item.Password);
    }

    [AvaloniaFact]
    public void AddItemOpensDialogBoundToNewItem()
    {
        var window = ShowMainWindow();
        window.GetVisualDescendants().OfType<Button>().Single(b => Equals(b.Content, "Add item"))
            .RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

        var dialog = Assert.IsType<AddItem>(Assert.Single(window.OwnedWindows));
        var item = Assert.IsType<Item>(dialog.DataContext);
        var password = TextBoxes(dialog)[0];

        // An empty string is also rejected, and the new Item's Password stays null because no
        // valid value was ever stored.
        password.Text = "";
        Assert.True(DataValidationErrors.GetHasErrors(password));
        Assert.Null(item.Password);

        password.Text = "secret";
        Assert.False(DataValidationErrors.GetHasErrors(password));
        Assert.Equal("secret", item.Password);
    }

    [Fact]
    public void PasswordRuleRejectsShorterThanThree()
    {
        var item = new Item { Password = "old" };

        // The setter throws before storing, so the earlier value survives the rejected assignment.
        var error = Assert.Throws<ArgumentException>(() => item.Password = "12");
        Assert.Equal("password", error.ParamName);
        Assert.Equal("old", item.Password);

        item.Password = "123";
        Assert.Equal("123", item.Password);
    }
}
