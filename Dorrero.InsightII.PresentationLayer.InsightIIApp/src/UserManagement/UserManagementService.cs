using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.Utilities;

namespace Dorrero.InsightII.UserManagement
{
    /// <summary>
    /// A user of the application, named by the description of its login level.
    /// </summary>
    public class User
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The application's users: one per login level, in rising order.
    /// </summary>
    public sealed class UserManagementService
    {
        private static readonly UserManagementService instance = new UserManagementService();

        private UserManagementService()
        {
            List<User> users = new List<User>();
            foreach (LoginLevel level in Enum.GetValues(typeof(LoginLevel)))
            {
                users.Add(new User { Name = EnumDescConverter.GetEnumDescription(level) });
            }
            Users = new ReadOnlyCollection<User>(users);
        }

        public static UserManagementService Instance
        {
            get { return instance; }
        }

        public ReadOnlyCollection<User> Users { get; private set; }
    }
}
