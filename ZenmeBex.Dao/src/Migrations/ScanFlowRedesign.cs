/*
 * Reshapes the scan flow schema: many flat Output_* columns on ScanFlows are folded into four JSON
 * text columns, the ScanFlowDepartments join table is removed, and Devices gains a License column.
 * Up adds the new columns, fills them from the old ones with a single SQL update, and only then
 * drops the old columns, so the statement can still read them. Down restores the old columns and
 * the join table structurally but copies no data back from the JSON columns.
 */
namespace ZenmeBex.Dao.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ScanFlowRedesign : DbMigration {
        /// <summary>
        /// The order matters: the foreign keys and indexes come off the join table first, and the
        /// table itself is dropped last.
        /// </summary>
        public override void Up() {
            // The constraints must go before DropTable, or the drop would fail while other tables
            // still reference it.
            DropForeignKey("dbo.ScanFlowDepartments", "ScanFlow_Id", "dbo.ScanFlows");
            DropForeignKey("dbo.ScanFlowDepartments", "Department_Id", "dbo.Departments");
            DropIndex("dbo.ScanFlowDepartments", new[] { "ScanFlow_Id" });
            DropIndex("dbo.ScanFlowDepartments", new[] { "Department_Id" });
            // These JSON columns are nullable strings, so existing rows hold NULL until the update
            // below fills them.
            AddColumn("dbo.ScanFlows", "ZonesJson", c => c.String());
            AddColumn("dbo.ScanFlows", "SeparationSettingsJson", c => c.String());
            AddColumn("dbo.ScanFlows", "ImageEnhancementsJson", c => c.String());
            AddColumn("dbo.ScanFlows", "OutputJson", c => c.String());
            AddColumn("dbo.Devices", "License", c => c.Int(nullable: false));
            // Builds JSON by string concatenation. Under SQL Server's default null handling, one
            // NULL operand makes the whole result NULL, so the string columns are wrapped in
            // ISNULL(..., ''). Bit columns become true or false through CASE, and ints go through
            // CONVERT. For example, Separation 2, pages 5, RemovePageWithBarcode 1, Barcode 0 and
            // RegEx NULL give {"Separation": 2, "SeparationNumberOfPages": 5,
            // "RemovePageWithBarcode": true, "Barcode": 0, "RegEx": ""}.
            Sql("UPDATE ScanFlows SET SeparationSettingsJson = '{\"Separation\": ' +  CONVERT(nvarchar(3), Output_Separation) + ', \"SeparationNumberOfPages\": ' + CONVERT(nvarchar(3), Output_SeparationNumberOfPages) + ', \"RemovePageWithBarcode\": ' + (case Output_RemovePageWithBarcode when 1 then 'true' else 'false' end) + ', \"Barcode\": ' + CONVERT(nvarchar(3), Output_Barcode) + ', \"RegEx\": \"' + ISNULL(Output_RegEx, '') + '\"}', ImageEnhancementsJson='{\"OrientationDetection\": ' + (case Output_OrientationDetection when 1 then 'true' else 'false' end) + ', \"SplittingPages\": ' + (case Output_SplittingPages when 1 then 'true' else 'false' end) + ', \"Deskewing\": ' + (case Output_Deskewing when 1 then 'true' else 'false' end) + ', \"Despeckling\": ' + (case Output_Despeckling when 1 then 'true' else 'false' end) + ', \"TextureFiltering\": ' + (case Output_TextureFiltering when 1 then 'true' else 'false' end) + ', \"TextureColor\": ' + CONVERT(nvarchar(3), Output_TextureColor) + ', \"TextureType\": ' + CONVERT(nvarchar(3), Output_TextureType) + ', \"RemoveBlankPages\": ' + CONVERT(nvarchar(3), Output_RemoveBlankPages) + '}', OutputJson = '{\"Filename\": \"' +  ISNULL(Output_Filename, '') + '\"' + ', \"Format\": ' + CONVERT(nvarchar(3), Output_Format) + ', \"Metadata\": ' + CONVERT(nvarchar(3), Output_Metadata) + ', \"OcrMode\": ' + CONVERT(nvarchar(3), Output_OcrMode) + ', \"OcrLanguage\": \"' + ISNULL(Output_OcrLanguage, '') + '\"' + ', \"PdfaType\": ' + CONVERT(nvarchar(3), PdfaType) + '}', ZonesJson = REPLACE(REPLACE(Output_Zones, '\"}}', '\"}'), '\"Params\":{', '')");
            // Each column dropped here was read by the update above, so these drops must stay
            // after it.
            DropColumn("dbo.ScanFlows", "Output_Separation");
            DropColumn("dbo.ScanFlows", "Output_SeparationNumberOfPages");
            DropColumn("dbo.ScanFlows", "Output_Barcode");
            DropColumn("dbo.ScanFlows", "Output_OrientationDetection");
            DropColumn("dbo.ScanFlows", "Output_SplittingPages");
            DropColumn("dbo.ScanFlows", "Output_Deskewing");
            DropColumn("dbo.ScanFlows", "Output_Despeckling");
            DropColumn("dbo.ScanFlows", "Output_TextureFiltering");
            DropColumn("dbo.ScanFlows", "Output_TextureColor");
            DropColumn("dbo.ScanFlows", "Output_TextureType");
            DropColumn("dbo.ScanFlows", "Output_RemovePageWithBarcode");
            DropColumn("dbo.ScanFlows", "Output_RemoveBlankPages");
            DropColumn("dbo.ScanFlows", "Output_RegEx");
            // Before this drop, ZonesJson was filled from this column by flattening each nested
            // Params object. {"Name":"A","Params":{"X":"1"}} first becomes
            // {"Name":"A","Params":{"X":"1"} and then {"Name":"A","X":"1"}. A NULL Output_Zones
            // leaves ZonesJson NULL.
            DropColumn("dbo.ScanFlows", "Output_Zones");
            DropColumn("dbo.ScanFlows", "Output_Filename");
            DropColumn("dbo.ScanFlows", "Output_Format");
            DropColumn("dbo.ScanFlows", "Output_Metadata");
            DropColumn("dbo.ScanFlows", "Output_OcrMode");
            DropColumn("dbo.ScanFlows", "Output_OcrLanguage");
            // PdfaType has no Output_ prefix, yet its value was folded into OutputJson.
            DropColumn("dbo.ScanFlows", "PdfaType");
            DropTable("dbo.ScanFlowDepartments");
        }
        
        public override void Down() {
            // The join table is recreated with a composite key on both ids, so each scan flow and
            // department pair can appear only once.
            CreateTable(
                "dbo.ScanFlowDepartments",
                c => new
                    {
                        ScanFlow_Id = c.Long(nullable: false),
                        Department_Id = c.Long(nullable: false),
                    })
                .PrimaryKey(t => new { t.ScanFlow_Id, t.Department_Id });
            
            // The old columns come back empty or non-nullable, and nothing parses the JSON columns
            // back into them before those are dropped below.
            AddColumn("dbo.ScanFlows", "Output_Zones", c => c.String());
            AddColumn("dbo.ScanFlows", "Output_RegEx", c => c.String());
            AddColumn("dbo.ScanFlows", "Output_RemoveBlankPages", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_RemovePageWithBarcode", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_TextureType", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_TextureColor", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_TextureFiltering", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Despeckling", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Deskewing", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_SplittingPages", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_OrientationDetection", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Barcode", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_SeparationNumberOfPages", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Separation", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "PdfaType", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_OcrLanguage", c => c.String());
            AddColumn("dbo.ScanFlows", "Output_OcrMode", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Metadata", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Format", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Filename", c => c.String());
            DropColumn("dbo.Devices", "License");
            DropColumn("dbo.ScanFlows", "OutputJson");
            DropColumn("dbo.ScanFlows", "ImageEnhancementsJson");
            DropColumn("dbo.ScanFlows", "SeparationSettingsJson");
            DropColumn("dbo.ScanFlows", "ZonesJson");
            // Indexes and foreign keys can only be added once the recreated table exists.
            CreateIndex("dbo.ScanFlowDepartments", "Department_Id");
            CreateIndex("dbo.ScanFlowDepartments", "ScanFlow_Id");
            // With cascade delete, deleting a department or a scan flow also deletes its rows in
            // the join table.
            AddForeignKey("dbo.ScanFlowDepartments", "Department_Id", "dbo.Departments", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ScanFlowDepartments", "ScanFlow_Id", "dbo.ScanFlows", "Id", cascadeDelete: true);
        }
    }
}
