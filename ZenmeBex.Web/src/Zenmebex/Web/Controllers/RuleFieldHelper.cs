/*
 * Extension that maps a rule Field to a fixed English key and returns whatever the controller's __
 * member gives for that key. PrevalidateRule in RuleController uses it to name conditions that are
 * not filled in.
 */
using ZenmeBex.Rules;
using System;

namespace ZenmeBex.Web.Controllers
{
    public static class RuleFieldHelper
    {
        public static string ToLocalizable(this Field field, BaseController controller)
        {
            // Fields not listed in the switch keep String.Empty as the key.
            var fieldId = String.Empty;

            switch (field)
            {
                case Field.UserId:
                    fieldId = "User";
                    break;
                case Field.DeviceId:
                    fieldId = "Device";
                    break;
                case Field.DepartmentId:
                    fieldId = "Department";
                    break;
                case Field.GroupsId:
                    fieldId = "User's group";
                    break;
                case Field.Login:
                    fieldId = "Login";
                    break;
                case Field.JobTitle:
                    fieldId = "Job title";
                    break;
                // The key for JobType is "JobType".
                case Field.JobType:
                    fieldId = "JobType";
                    break;
                case Field.PagesNumber:
                    fieldId = "Number of pages";
                    break;
            }

            return controller.__(fieldId);
        }
    }
}
