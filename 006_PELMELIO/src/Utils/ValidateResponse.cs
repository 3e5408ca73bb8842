/*
 * Collects validation results: a validity flag that starts true, plus error and warning lists that
 * are created on first use. Adding an error does not change isValid, so callers must clear the
 * flag themselves.
 */
using System;
using System.Collections.Generic;

namespace PELMELIO.Utils
{
    public class ValidateResponse
    {

          public ValidateResponse() {
              isValid = true;
          }
          internal bool isValid{ get; set; }
         internal List<String> errors { get; set; }
        internal List<String> warnings { get; set; }

        /// <summary>
        /// Creates the list on first use, so errors stays null until the first error is added.
        /// </summary>
        internal void AddError(String errorCause)
        {
            if (errors == null)
            {
                errors = new List<String>();
            }
            errors.Add(errorCause);
        }

        internal void AddWarning(String warnCause)
        {
            if (warnings == null)
            {
                warnings = new List<String>();
            }
            warnings.Add(warnCause);
        }

        /// <summary>
        /// Puts a newline before each message, so errors "a" and "b" give "\na\nb". It returns an
        /// empty string when no errors were added.
        /// </summary>
        internal String GetErrorString()
        {
            String outStr = "";
            if (errors != null)
            {
                foreach (String error in errors)
                {
                    outStr += "\n" + error;
                }
            }
            return outStr;
        }

        /// <summary>
        /// Builds the same newline-prefixed format as GetErrorString, using the warnings list.
        /// </summary>
        internal String GetWarrningString()
        {
            String outStr = "";
            if (warnings != null)
            {
                foreach (String warning in warnings)
                {
                    outStr += "\n" + warning;
                }
            }
            return outStr;
        }
    }
}
