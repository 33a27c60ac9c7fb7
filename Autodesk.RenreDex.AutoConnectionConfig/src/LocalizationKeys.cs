/*
 * Lists the prompt numbers of the dialog texts. A value is cast to int and passed to
 * AstCrtlDb.Instance.readGUI_PRP to get the localized text, as RenameProfile does for its buttons
 * and title.
 */
namespace Autodesk.RenreDex.AutoConnectionConfig
{
    /// <summary>
    /// Prompt numbers of the dialog's texts (GUI prompts of the control-structure database).
    /// </summary>
    public enum LocalizationKeys
    {
        /// <summary>
        /// The numbers run consecutively from 29001 to 29025. Changing a value changes which stored
        /// prompt is shown, not the text itself.
        /// </summary>
        DLG_TITLE = 29001,
        BUTTON_USE = 29002,
        BUTTON_OK = 29003,
        BUTTON_CANCEL = 29004,
        BUTTON_APPLY = 29005,
        MENU_PROPERTIES = 29006,
        MENU_COPY = 29007,
        MENU_DELETE = 29008,
        MENU_IMPORT = 29009,
        MENU_EXPORT = 29010,
        MENU_HELP = 29011,
        TOOLTIP_MENU_VIEW_BYDATABASE = 29012,
        TOOLTIP_MENU_VIEW_BYOBJECT = 29013,
        TREE_VIEW_ADVANCE = 29014,
        TREE_VIEW_USER = 29015,
        TREE_VIEW_PROJECT = 29016,
        LIST_VIEW_HEADER = 29017,
        LIST_VIEW_HEADER_CATEGORY = 29018,
        LIST_VIEW_HEADER_PROFILE = 29019,
        ACTION_RENAME_CATEGORY = 29020,
        ACTION_NEW_PROFILE = 29021,
        ACTION_NEW_CATEGORY = 29022,
        ACTION_COPY_PASTE_PROFILE = 29023,
        ACTION_COPY_PASTE_CATEGORY = 29024,
        EXPORT_FILTER = 29025
    }
}
