/*
 * Four update modes, numbered 0 to 3 in declaration order.
 */
using UnityEngine;

namespace I2.Loc
{
    public enum eSpreadsheetUpdateMode
    {
        None, Replace, Merge, AddNewTerms
    }
}
