#region Namespaces

using System;
using System.Collections;

#endregion

namespace BrariVan.Application.Framework.WinForms {
    /// <summary>
    /// This class defines a class that implements the IComparer interface for sorting
    /// columns by their FieldName property.(Column Chooser)
    /// </summary>
    public class ColumnFieldComparer : IComparer {
        /// <summary>
        /// Method for comparing two column objects by their field name.
        /// </summary>
        /// <param name="a">
        /// First column.
        /// </param>
        /// <param name="b">
        /// Second column.
        /// </param>
        /// <returns>
        /// Negative number if first string is less than second string, zero if they
        /// are equal, otherwise a positive number.
        /// </returns>
        public int Compare(Object a, Object b) {
            return String.Compare((a as BrariVanGridColumn).FieldName,
                (b as BrariVanGridColumn).FieldName, true);
        }
    }

    /// <summary>
    /// This class defines a class that implements the IComparer interface for sorting
    /// columns by their Caption property.(Column Chooser)
    /// </summary>
    public class ColumnComparer : IComparer {
        /// <summary>
        /// Method for comparing two column objects by their caption property.
        /// </summary>
        /// <param name="a">
        /// First column.
        /// </param>
        /// <param name="b">
        /// Second column.
        /// </param>
        /// <returns>
        /// Negative number if first string is less than second string, zero if they
        /// are equal, otherwise a positive number.
        /// </returns>
        int IComparer.Compare(Object a, Object b) {
            return String.Compare((a as BrariVanGridColumn).Caption, 
                (b as BrariVanGridColumn).Caption, true);
        }
    }
}
