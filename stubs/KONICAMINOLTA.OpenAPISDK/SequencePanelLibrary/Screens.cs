// Stand-in for the Konica Minolta OpenAPI SDK: the screens an OpenAPI application shows on the panel.
namespace KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Screens
{
    public enum ButtonSize
    {
        Small,
        Middle,
        Large
    }

    /// <summary>
    /// A button of a screen's frame.
    /// </summary>
    public class ScreenButton
    {
        public bool Enable { get; set; }
    }

    public abstract class PanelScreen
    {
        public string ID { get; set; }

        public string Title { get; set; }

        protected PanelScreen(string id, string title)
        {
            ID = id;
            Title = title;
        }
    }

    /// <summary>
    /// A list of folders.
    /// </summary>
    public class DirectoryScreen : PanelScreen
    {
        public ButtonSize ButtonSize { get; set; }

        public ScreenButton LinkButton { get; } = new ScreenButton();

        public DirectoryScreen(string id, string title) : base(id, title)
        {
        }
    }

    /// <summary>
    /// A list of jobs to print or delete.
    /// </summary>
    public class PrintObjectScreen : PanelScreen
    {
        public bool EnableDeleteButton { get; set; }

        public bool EnablePrintObjectInfoButton { get; set; }

        public bool EnableSelectAllButton { get; set; }

        public ScreenButton ServerStatusButton { get; } = new ScreenButton();

        public ScreenButton CustomButton { get; } = new ScreenButton();

        public PrintObjectScreen(string id, string title) : base(id, title)
        {
        }
    }

    /// <summary>
    /// A picture with a text.
    /// </summary>
    public class BitmapScreen : PanelScreen
    {
        public string Text { get; set; }

        public BitmapScreen(string id, string title, string text) : base(id, title)
        {
            Text = text;
        }
    }

    /// <summary>
    /// A list of scan job tickets.
    /// </summary>
    public class JobTicketScreen : PanelScreen
    {
        public JobTicketScreen(string id, string title) : base(id, title)
        {
        }
    }

    /// <summary>
    /// A form of input controls.
    /// </summary>
    public class CustomSettingScreen : PanelScreen
    {
        public CustomSettingScreen(string id, string title) : base(id, title)
        {
        }
    }

    /// <summary>
    /// The form on which a user assigns a card to himself.
    /// </summary>
    public class UserRegistrationScreen : PanelScreen
    {
        public string Message { get; set; }

        public UserRegistrationScreen(string id, string message, string title) : base(id, title)
        {
            Message = message;
        }
    }
}
