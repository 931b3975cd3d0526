/*
 * Entity Framework context for the server's database, with one set for each stored entity.
 * OnModelCreating keeps helper types and JSON-backed properties out of the model and names the
 * join tables of three many-to-many relations. Repositories are built on a single instance, so
 * they share its tracked entities and its SaveChanges.
 */
using System.Data.Entity;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    /// <summary>
    /// The database of the server. Its connection string is the one named ZenmeBexDbContext in
    /// the application's configuration file.
    /// </summary>
    public class ZenmeBexDbContext : DbContext
    {
        /// <summary>
        /// The name= form makes Entity Framework require a named connection string from
        /// configuration instead of treating the value as a database name.
        /// </summary>
        public ZenmeBexDbContext()
            : base("name=ZenmeBexDbContext")
        {
        }

        public DbSet<User> Users { get; set; }
        public DbSet<Group> Groups { get; set; }
        public DbSet<Department> Departments { get; set; }
        public DbSet<Credential> Credentials { get; set; }
        public DbSet<Device> Devices { get; set; }
        public DbSet<ClusterNode> ClusterNodes { get; set; }
        public DbSet<PriceList> PriceLists { get; set; }
        public DbSet<SnmpConfig> SnmpConfigs { get; set; }
        public DbSet<ScanParameter> ScanParameters { get; set; }
        public DbSet<ScanParameterConfiguration> ScanParameterConfigurations { get; set; }
        public DbSet<ScanFlow> ScanFlows { get; set; }
        public DbSet<SecondaryDestination> SecondaryDestinations { get; set; }
        public DbSet<Destination> Destinations { get; set; }
        public DbSet<Job> Jobs { get; set; }
        public DbSet<Copy> Copies { get; set; }
        public DbSet<Accounting> Accountings { get; set; }
        public DbSet<Project> Projects { get; set; }
        public DbSet<Tag> Tags { get; set; }
        public DbSet<EventLog> EventLogs { get; set; }
        public DbSet<AutomaticReport> AutomaticReports { get; set; }
        public DbSet<DeviceCondition> DeviceConditions { get; set; }
        public DbSet<DeviceMonitorNotification> DeviceMonitorNotifications { get; set; }
        public DbSet<JbaOnboxConfiguration> JbaOnboxConfigurations { get; set; }
        public DbSet<Scan2ZenmeBex> Scan2ZenmeBex { get; set; }
        public DbSet<UnauthorizedAccess> UnauthorizedAccesses { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Prices are kept as JSON in PriceList.Configuration; a device's SNMP status is read
            // from DeviceCondition.Condition.
            modelBuilder.Ignore<PriceItem>();
            modelBuilder.Ignore<MfpStatus>();
            // Sets the table name explicitly instead of leaving it to the pluralising naming
            // convention.
            modelBuilder.Entity<Scan2ZenmeBex>().ToTable("Scan2ZenmeBex");
            // ScanSettings is a view of ScanParameters (the system keys), not a relation of its own.
            modelBuilder.Entity<ScanFlow>().Ignore(e => e.ScanSettings);
            // Output is stored in OutputJson and ZonesJson.
            modelBuilder.Entity<ScanFlow>().Ignore(e => e.Output);
            // Each of these relations gets an explicit join table and key column names, so
            // renaming any of them changes the mapped schema.
            modelBuilder.Entity<Group>().HasMany(e => e.Users).WithMany(e => e.Groups)
                .Map(m => m.ToTable("GroupUsers").MapLeftKey("Group_Id").MapRightKey("User_Id"));
            // Project.Group is the collection side despite its singular name, and Group.Projects
            // is its inverse.
            modelBuilder.Entity<Project>().HasMany(e => e.Group).WithMany(e => e.Projects)
                .Map(m => m.ToTable("ProjectGroups").MapLeftKey("Project_Id").MapRightKey("Group_Id"));
            // Tags and devices are linked many-to-many through TagDevices, with Tag_Id as the left
            // key and Device_Id as the right key.
            modelBuilder.Entity<Tag>().HasMany(e => e.Devices).WithMany(e => e.Tags)
                .Map(m => m.ToTable("TagDevices").MapLeftKey("Tag_Id").MapRightKey("Device_Id"));
        }
    }
}
