/*
 * Holds application-wide values: a resource key, the current login level, the login history size,
 * the grid colour scheme, and a helper that makes folders under My Documents/Accent. The login
 * level is a mutable static that the example's login command sets. LogWriter finds its log file
 * through the folder helper.
 */
using System;
using System.Drawing;
using System.IO;
using Dorrero.InsightII.Interfaces;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Application-wide constants and settings.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Resource key of the entry shared by the two engineer login levels.
        /// </summary>
        public const string ENGINEER = "ENGINEER";

        /// <summary>
        /// The level the application's user is logged in at.
        /// </summary>
        public static LoginLevel CURRENT_USER_LOGIN_LEVEL = LoginLevel.Operator;

        /// <summary>
        /// How many devices the login history keeps.
        /// </summary>
        public const int MaxHistoryDevice = 10;

        #region Grid colour scheme

        /// <summary>
        /// CAT_BORDERCOLOR and CAT_EXPAND_BTN_BORDERCOLOR repeat this value, so a category row, its
        /// border and its expand button border match; change them together to keep that.
        /// </summary>
        public static readonly Color CAT_BACKCOLOR = Color.FromArgb(0, 84, 147);
        public static readonly Color CAT_BACKCOLOR2 = Color.FromArgb(0, 120, 190);
        public static readonly Color CAT_BORDERCOLOR = Color.FromArgb(0, 84, 147);
        /// <summary>
        /// The fonts are built once, when the class is first used, and shared by every grid that
        /// reads them; disposing one would leave all of its users with a disposed font.
        /// </summary>
        public static readonly Font CAT_FONT = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        public static readonly Color CAT_FORECOLOR = Color.White;
        public static readonly Color CAT_EXPAND_BTN_BACKCOLOR = Color.White;
        public static readonly Color CAT_EXPAND_BTN_BORDERCOLOR = Color.FromArgb(0, 84, 147);
        public static readonly Color CAT_EXPAND_BTN_FORECOLOR = Color.Black;
        public static readonly Color EMPTY_BACKCOLOR = Color.White;
        public static readonly Color EXPAND_BTN_BACKCOLOR = Color.White;
        public static readonly Color EXPAND_BTN_BORDERCOLOR = Color.Gray;
        public static readonly Color EXPAND_BTN_FORECOLOR = Color.Black;
        public static readonly Color FOCUSED_CELL_BACKCOLOR = Color.FromArgb(225, 235, 245);
        public static readonly Color FOCUSED_CELL_FORECOLOR = Color.Black;
        public static readonly Color FOCUSED_RECORD_BACKCOLOR = Color.White;
        /// <summary>
        /// Same value as FOCUSED_CELL_BACKCOLOR; change both to keep the focused cell and its row
        /// alike.
        /// </summary>
        public static readonly Color FOCUSED_ROW_BACKCOLOR = Color.FromArgb(225, 235, 245);
        public static readonly Font FOCUSED_ROW_FONT = new Font("Microsoft Sans Serif", 8.25F);
        public static readonly Color FOCUSED_ROW_FORECOLOR = Color.Black;
        public static readonly Color HIDE_SELECTION_ROW_BACKCOLOR = Color.FromArgb(235, 235, 235);
        public static readonly Font HIDE_SELECTION_ROW_FONT = new Font("Microsoft Sans Serif", 8.25F);
        public static readonly Color HIDE_SELECTION_ROW_FORECOLOR = Color.Silver;
        public static readonly Color READONLY_RECORD_VALUE_FORECOLOR = Color.Black;
        public static readonly Color RECORD_VALUE_BACKCOLOR = Color.White;
        public static readonly Color RECORD_VALUE_FORECOLOR = Color.Black;
        public static readonly Color ROW_HEADER_PANEL_BACKCOLOR = Color.FromArgb(240, 240, 240);
        public static readonly Color ROW_HEADER_PANEL_BORDERCOLOR = Color.Silver;
        public static readonly Font ROW_HEADER_PANEL_FONT = new Font("Microsoft Sans Serif", 8.25F);
        public static readonly Color ROW_HEADER_PANEL_FORECOLOR = Color.Black;
        public static readonly Color VERTLINE_BACKCOLOR = Color.Silver;

        #endregion

        /// <summary>
        /// Returns the folder My Documents/Accent/name, creating it when it is missing.
        /// </summary>
        public static string GetFileCreationDirectory(string name)
        {
            // Personal is the My Documents folder. For name "Logs" this gives <My
            // Documents>/Accent/Logs, with no trailing separator.
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "Accent" + Path.DirectorySeparatorChar + name;
            if (!Directory.Exists(directory))
            {
                // CreateDirectory also makes a missing Accent folder, so the first call on a new
                // machine builds the whole path.
                Directory.CreateDirectory(directory);
            }
            return directory;
        }
    }
}
