/*
 * Reply shape with a date-time and a list of string keys; chaves stays null unless it is assigned.
 */
using System;
using System.Collections.Generic;

namespace BraviTro.ModelData.DTO
{
    public class EducRelatorioEducadorRegistroRetornoDTO
    {
        public DateTime DataHora { get; set; }
        public List<string> chaves { get; set; }
    }
}
