/*
 * Describes a message dialog's text, its icon and one or two labelled, coloured buttons.
 * HasTwoButtons records which constructor built it. The one-button form never sets the negative
 * label or colour, so they keep their type defaults (null and the enum's zero value). Readers
 * should check HasTwoButtons before using them.
 */
namespace Valrolin.mylife.Apps.Services.UIService
{
    public class cMessageDialogModel
    {
        /// <summary>
        /// Being private, this cannot be called from outside the class, so outside code must use
        /// one of the public constructors.
        /// </summary>
        private cMessageDialogModel()
        {
        }

        /// <summary>
        /// Single-button form: the button colour falls back to Grey when omitted.
        /// </summary>
        public cMessageDialogModel(string ptMessage, MessageDialogIcon poIcon, string ptButtonLabel, MessageButtonColor poButtonColor = MessageButtonColor.Grey)
        {
            Message = ptMessage;
            Icon = poIcon;
            PositiveButtonLabel = ptButtonLabel;
            PositiveButtonColor = poButtonColor;
            HasTwoButtons = false;
        }

        /// <summary>
        /// Two-button form: the first colour is required here because a required label follows it,
        /// while the second colour defaults to Grey.
        /// </summary>
        public cMessageDialogModel(string ptMessage, MessageDialogIcon poIcon, string ptButtonLabel, MessageButtonColor poButtonColor,
            string ptSecondButtonLabel, MessageButtonColor peSecondButtonColor = MessageButtonColor.Grey)
        {
            Message = ptMessage;
            Icon = poIcon;
            PositiveButtonLabel = ptButtonLabel;
            PositiveButtonColor = poButtonColor;
            HasTwoButtons = true;
            NegativeButtonColor = peSecondButtonColor;
            NegativeButtonLabel = ptSecondButtonLabel;
        }

        public bool HasTwoButtons
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public MessageDialogIcon Icon
        {
            get;
            set;
        }

        public string PositiveButtonLabel
        {
            get;
            set;
        }

        public MessageButtonColor PositiveButtonColor
        {
            get;
            set;
        }

        public string NegativeButtonLabel
        {
            get;
            set;
        }

        public MessageButtonColor NegativeButtonColor
        {
            get;
            set;
        }
    }

}
