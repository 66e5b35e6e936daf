/*
 * Parameters for laying out a roadway's locations; the attributes take effect only when validated,
 * for example through ModelValidate.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DORDEBEX_DTO.Basic
{
    public class InitializationLocationDTO
    {
        [Required(ErrorMessage = "巷道不能为空")]
        public string Roadway { get; set; }

        /// <summary>
        /// A range starting at 1 rejects zero and negatives; columns and layers follow the same
        /// rule.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "行数必须大于0")]
        public int MaxRow { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "列数必须大于0")]
        public int MaxColumn { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "层数必须大于0")]
        public int MaxLayer { get; set; }

        public bool IsSingleDepth { get; set; }

        public List<int> FirstDepthRows { get; set; }
    }
}
