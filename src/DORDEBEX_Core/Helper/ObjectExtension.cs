/*
 * Conversion helpers used to store enums as ints and to build entities from loosely typed
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORDEBEX_Core.Helper
{
    public static class ObjectExtension
    {
        public static int ObjToInt(this object value)
        {
            if (value == null)
                return 0;
            // An enum gives its underlying number, so LocationStatusEnum.Locked gives 1.
            if (value is Enum)
                return Convert.ToInt32(value);
            // Any other value is parsed from its text: "12" gives 12, while "1.5" or "abc" give 0.
            return int.TryParse(value.ToString(), out int result) ? result : 0;
        }

        /// <summary>
        /// 字典转实体，键名不区分大小写
        /// </summary>
        public static T DicToModel<T>(this Dictionary<string, object> dic) where T : new()
        {
            T model = new T();
            foreach (var property in typeof(T).GetProperties().Where(x => x.CanWrite))
            {
                // When no key matches, the result is a default pair whose Value is null, so the
                // property keeps its default.
                var value = dic.FirstOrDefault(x => string.Equals(x.Key, property.Name, StringComparison.OrdinalIgnoreCase)).Value;
                if (value == null)
                    continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // A value already of the target type is set as is; otherwise its text is
                // converted, so "2" becomes the int 2.
                property.SetValue(model, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value.ToString(), type));
            }
            return model;
        }
    }
}
