using System;

namespace GarveZa.lib.Alert
{
    /// <summary>
    /// A rule's comparison, made from the text shown in the alert list ("=", "<", "<=", ">",
    /// ">="); any other text gives AC_NONE. ToString gives the text back.
    /// </summary>
    public class AlertCondition
    {
        private Condition condi = Condition.AC_NONE;

        public Condition Condi
        {
            get { return condi; }
        }

        public AlertCondition(string s)
        {
            switch (s)
            {
                case "=":  condi = Condition.AC_EQUAL; break;
                case "<":  condi = Condition.AC_LESS; break;
                case "<=": condi = Condition.AC_LESS_EQUAL; break;
                case ">":  condi = Condition.AC_GREATER; break;
                case ">=": condi = Condition.AC_GREATER_EQUAL; break;
            }
        }

        public override string ToString()
        {
            switch (condi)
            {
                case Condition.AC_EQUAL: return "=";
                case Condition.AC_LESS: return "<";
                case Condition.AC_LESS_EQUAL: return "<=";
                case Condition.AC_GREATER: return ">";
                case Condition.AC_GREATER_EQUAL: return ">=";
            }
            return "";
        }
    }
}
