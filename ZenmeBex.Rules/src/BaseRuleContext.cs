/*
 * Abstract base for the objects a rule set runs against. It exposes the user, device and
 * consumption figures that conditions read, and the Reject flag that actions set. It also offers
 * an e-mail action that expands placeholders in the subject and body before raising OnSendEmail.
 * Subclasses add data for their stage and can extend the placeholder expansion.
 */
using System;
using System.Collections.Generic;

using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Utils;
using ZenmeBex.Contracts.Dto;

namespace ZenmeBex.Rules
{
    public abstract class BaseRuleContext
    {
        public event SendEmailMessage OnSendEmail;

        #region Properties

        public User User { get; set; }
        public Device Device { get; set; }
        public Consumption Consumption { get; set; }
        public bool Reject { get; set; }

        /// <summary>
        /// Login, Department and Groups read from User, so User must be set before rules evaluate
        /// them.
        /// </summary>
        public string Login { get { return User.Login(); } }
        
        public Department Department { get { return User.Department; } }
        public ICollection<Group> Groups { get { return User.Groups; } }

        #endregion

        /// <summary>
        /// Maps a property key to a figure; a null consumption gives zero, and any key other than
        /// all, bw, reduced or color returns Price. For Bw 10, Reduced 2 and Color 3, "all" gives
        /// 15.
        /// </summary>
        protected decimal InternalConsumption(Consumption consumption, string property)
        {
            if (consumption == null)
            {
                return decimal.Zero;
            }

            switch (property)
            {
                case "all":
                    return consumption.Bw + consumption.Reduced + consumption.Color;
                case "bw":
                    return consumption.Bw;
                case "reduced":
                    return consumption.Reduced;
                case "color":
                    return consumption.Color;
                case "price":
                default:
                    return consumption.Price;
            }
        }

        public decimal CurrentConsumption(string property)
        {
            return InternalConsumption(Consumption, property);
        }

        #region SendEmail

        public void SendEmail(string subject, string body)
        {
            SendEmail(subject, body, User.Email());
        }

        public void SendEmail(string subject, string body, string email)
        {
            var format_subject = InjectToDynamicString(subject);
            var format_body = InjectToDynamicString(body);

            // Raising the event needs a subscriber, and RuleHolder's Execute methods attach one
            // before running rules.
            OnSendEmail(email, format_subject.ToString(), format_body.ToString());
        }

        protected virtual DynamicString InjectToDynamicString(string source)
        {
            return new DynamicString(source)
                .InjectDateTime(DateTime.Now)
                .Inject(User)
                .Inject(Device);
        }

        #endregion
    }
}
