using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Nirvana.Windows.Forms.Controls
{
    /// <summary>
    /// Turns a property expression (<c>o =&gt; o.Customer.Name</c>) into the data member a Binding names, and copies a Binding
    /// so that a control's read-only twin can show the same member.
    /// </summary>
    public static class PropertyHelper
    {
        public static string Name<T>(this Expression<Func<T, object>> expression)
        {
            // A value-type property boxed to object is wrapped in one or more Convert nodes, so
            // these are unwrapped first; otherwise o => o.Age would yield no name.
            Expression body = expression.Body;
            while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked)
            {
                body = ((UnaryExpression)body).Operand;
            }
            var names = new List<string>();
            var member = body as MemberExpression;
            // Walks from the outermost member in toward the parameter and inserts at the front, so
            // o => o.Customer.Name yields "Customer.Name".
            while (member != null)
            {
                names.Insert(0, member.Member.Name);
                member = member.Expression as MemberExpression;
            }
            // A lambda that returns the parameter itself, a constant or a method call has no
            // member chain and is rejected.
            if (names.Count == 0)
            {
                throw new ArgumentException("Expression must name a property: " + expression, "expression");
            }
            return string.Join(".", names);
        }

        /// <summary>
        /// Builds a new Binding from every setting of the given one, so a second control can bind
        /// the same member with its own Binding object.
        /// </summary>
        public static Binding Clone(this Binding binding)
        {
            return new Binding(binding.PropertyName, binding.DataSource, binding.BindingMemberInfo.BindingMember,
                binding.FormattingEnabled, binding.DataSourceUpdateMode, binding.NullValue, binding.FormatString, binding.FormatInfo);
        }
    }
}
