/*
 * Runs DataAnnotations checks on one object and reports the result with a message.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace DORDEBEX_Core.Utilities
{
    public static class ModelValidate
    {
        public static (bool isValid, string message) ValidateModelData(object model)
        {
            var results = new List<ValidationResult>();
            // Passing true checks Range and the other attributes as well as Required. The messages
            // are joined with semicolons and are empty when the object is valid.
            bool isValid = Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return (isValid, string.Join(";", results.Select(x => x.ErrorMessage)));
        }
    }
}
