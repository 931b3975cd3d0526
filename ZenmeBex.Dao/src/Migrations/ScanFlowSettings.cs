/*
 * Moves the flat scan flow settings on dbo.ScanFlows into a set of Output_ columns. Up adds twelve
 * new columns, copies four old values across in one UPDATE, then drops the five old columns. Down
 * recreates the old columns and drops the new ones without moving any data back. It relies on
 * Filename, XSeparation and XBarcode having been added by AddFilenameToFlow and
 * ScanFlowOutputParameters.
 */
namespace ZenmeBex.Dao.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ScanFlowSettings : DbMigration, IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ScanFlowSettings));
        
        string IMigrationMetadata.Id {
            get { return "201301040006537_ScanFlowSettings"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// New columns are added, and the format, separation, barcode and filename values are copied
        /// into them before the old ones are dropped. The other Output_ settings start as 0, false
        /// or null, and the former metadata flag is not carried over.
        /// </summary>
        public override void Up() {
            AddColumn("dbo.ScanFlows", "Output_Metadata", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_OcrMode", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Format", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Separation", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Barcode", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Filename", c => c.String(maxLength: 4000));
            AddColumn("dbo.ScanFlows", "Output_OcrLanguage", c => c.String(maxLength: 4000));
            AddColumn("dbo.ScanFlows", "Output_OrientationDetection", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_SplittingPages", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Deskewing", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_Despeckling", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Output_TextureFiltering", c => c.Boolean(nullable: false));
            // Must run after every AddColumn and before any DropColumn, because one statement
            // reads the old columns and writes the new ones. With no WHERE clause every row is
            // copied; a row with Format 2 and XBarcode 1 ends with Output_Format 2 and
            // Output_Barcode 1.
            Sql("UPDATE dbo.ScanFlows SET Output_Format = Format, Output_Separation = XSeparation, Output_Barcode = XBarcode, Output_Filename = Filename");
            DropColumn("dbo.ScanFlows", "Format");
            DropColumn("dbo.ScanFlows", "XSeparation");
            DropColumn("dbo.ScanFlows", "XBarcode");
            DropColumn("dbo.ScanFlows", "Filename");
            // Dropping AttachMetadata discards its values, and Down shows it was a boolean column,
            // unlike the integer Output_Metadata added above.
            DropColumn("dbo.ScanFlows", "AttachMetadata");
        }
        
        public override void Down() {
            // The old columns come back holding defaults, and Filename comes back null, because no
            // UPDATE copies the Output_ values back before they are dropped below.
            AddColumn("dbo.ScanFlows", "AttachMetadata", c => c.Boolean(nullable: false));
            AddColumn("dbo.ScanFlows", "Filename", c => c.String(maxLength: 4000));
            AddColumn("dbo.ScanFlows", "XBarcode", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "XSeparation", c => c.Int(nullable: false));
            AddColumn("dbo.ScanFlows", "Format", c => c.Int(nullable: false));
            // Drops the new columns in the exact reverse of the order Up added them.
            DropColumn("dbo.ScanFlows", "Output_TextureFiltering");
            DropColumn("dbo.ScanFlows", "Output_Despeckling");
            DropColumn("dbo.ScanFlows", "Output_Deskewing");
            DropColumn("dbo.ScanFlows", "Output_SplittingPages");
            DropColumn("dbo.ScanFlows", "Output_OrientationDetection");
            DropColumn("dbo.ScanFlows", "Output_OcrLanguage");
            DropColumn("dbo.ScanFlows", "Output_Filename");
            DropColumn("dbo.ScanFlows", "Output_Barcode");
            DropColumn("dbo.ScanFlows", "Output_Separation");
            DropColumn("dbo.ScanFlows", "Output_Format");
            DropColumn("dbo.ScanFlows", "Output_OcrMode");
            DropColumn("dbo.ScanFlows", "Output_Metadata");
        }
    }
}
