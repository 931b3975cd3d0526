/*
 * Returns a display name for an entity by switching on its type's simple name and reading the
 * matching repository by id; other type names give an empty string.
 */
using System;
using ZenmeBex.Contracts;

namespace ZenmeBex.Web.Helpers
{
    public class DataLoader
    {
        public IDepartmentRepository DepartmentRepo { get; set; }

        public IDeviceRepository DeviceRepo { get; set; }

        public IUserRepository UserRepo { get; set; }

        public IProjectRepository ProjectRepo { get; set; }
		
		public string Name(Type type, long id)
		{
			switch (type.Name)
			{
				case "Department":
					return DepartmentRepo.Get(id).Title;
				case "Device":
					return DeviceRepo.Get(id).Name;
				case "Project":
					return ProjectRepo.Get(id).ToString();
				case "User":
					return UserRepo.Get(id).UserName;
			}
			return string.Empty;
		}
    }
}
