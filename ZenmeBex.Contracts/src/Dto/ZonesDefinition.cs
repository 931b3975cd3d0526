/*
 * Lists OCR zones with their reference width and height, both kept as strings.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.Contracts.Dto
{
    public class ZonesDefinition
    {
        public List<OcrZone> Zones { get; set; }

        public string Width { get; set; }

        public string Height { get; set; }
    }
}
