// Stand-in for the Konica Minolta OpenAPI SDK: the input controls of the panel's forms and their values.
using System.Collections.Generic;
using System.Linq;

namespace KONICAMINOLTA.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input
{
    public enum EditType
    {
        Optional,
        Requisite
    }

    public enum DateTimeFormat
    {
        Date,
        Time,
        DateAndTime
    }

    public abstract class InputControl
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string Message { get; set; }
    }

    public class TextControl : InputControl
    {
    }

    public class StringControl : InputControl
    {
        public EditType EditType { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// A text field whose characters the panel hides.
    /// </summary>
    public class PasswordControl : InputControl
    {
        public EditType EditType { get; set; }
    }

    public class NumericControl : InputControl
    {
        public EditType EditType { get; set; }

        public int MaxLength { get; set; }

        public int Value { get; set; }
    }

    public class ToggleControl : InputControl
    {
        public string TrueButtonName { get; set; }

        public string FalseButtonName { get; set; }

        public bool State { get; set; }
    }

    public class DateAndTimeControl : InputControl
    {
        public EditType EditType { get; set; }

        public DateTimeFormat DateTimeFormat { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        public int Day { get; set; }
    }

    public class Selection
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public bool Selected { get; set; }

        public Selection(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }

    public class SelectionCollection : List<Selection>
    {
    }

    /// <summary>
    /// A short list shown at once.
    /// </summary>
    public class StaticSelectionControl : InputControl
    {
        public SelectionCollection Selections { get; set; }
    }

    /// <summary>
    /// A long list the panel pages through.
    /// </summary>
    public class DynamicSelectionControl : InputControl
    {
        public SelectionCollection Selections { get; set; }
    }

    /// <summary>
    /// What the user entered into one control.
    /// </summary>
    public class InputControlValue
    {
        public string ControlID { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// The values of a form; a control that sent no value gives null.
    /// </summary>
    public class InputControlValueCollection : List<InputControlValue>
    {
        public InputControlValue this[string controlId]
        {
            get { return this.FirstOrDefault(e => e.ControlID == controlId); }
        }
    }

    /// <summary>
    /// The values of a custom setting form.
    /// </summary>
    public class CustomSettingValue
    {
        public InputControlValueCollection InputControlValues { get; } = new InputControlValueCollection();
    }
}
