/*
 * Builds the order scenario's two views on one base: a titled group box holding a two-row table
 * with customer and quantity fields, bound through one BindingSource to the OrderModel held by the
 * view's OrderController. Each subclass names the actions of its step, and the base registers
 * text, tooltip, visibility and enabled callbacks for each one. The confirm step reuses the same
 * layout and binding but sets ReadOnly.
 */
using System.Drawing;
using System.Windows.Forms;
using Nirvana.Windows.Forms;
using Nirvana.Windows.Forms.Controls;
using GroupBox = Nirvana.Windows.Forms.Controls.GroupBox;
using TextBox = Nirvana.Windows.Forms.Controls.TextBox;

namespace WindowsShell.Views
{
    /// <summary>
    /// The example's views: a group box with a customer and a quantity, bound to the order model. The master controls'
    /// texts and tooltips come from the view's resources (ActionNextAtCustomer_Text, ...).
    /// </summary>
    public abstract class ShellView : FormBase
    {
        protected readonly GroupBox Group = new GroupBox { Name = "groupOrder", Dock = DockStyle.Top };
        protected readonly TextBox CustomerBox = new TextBox { Name = "customer", Caption = "Customer", Required = true, Width = 220 };
        protected readonly IntegerTextBox QuantityBox = new IntegerTextBox { Name = "quantity", Caption = "Quantity", Width = 80 };
        private readonly BindingSource _binding = new BindingSource();

        protected ShellView(string title, params string[] actionsAtStep)
        {
            var table = new ControlsTableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, RowCount = 2 };
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new ControlLabel { Text = "Customer" }, 0, 0);
            table.Controls.Add(CustomerBox, 1, 0);
            table.Controls.Add(new ControlLabel { Text = "Quantity" }, 0, 1);
            table.Controls.Add(QuantityBox, 1, 1);
            Group.Text = title;
            Group.Controls.Add(table);
            Controls.Add(Group);
            foreach (var action in actionsAtStep)
            {
                // Each key is the prefix plus the action name, e.g. GetActionTextForNextAtCustomer
                // for CustomerView. The text and tooltip callbacks return empty strings, and the
                // visibility and enabled callbacks return true.
                RegisteredGetStringMethods["GetActionTextFor" + action] = () => string.Empty;
                RegisteredGetStringMethods["GetActionTooltipFor" + action] = () => string.Empty;
                RegisteredGetBoolMethods["GetActionVisibilityFor" + action] = () => true;
                RegisteredGetBoolMethods["GetActionEnabledFor" + action] = () => true;
            }
        }

        protected OrderModel Model
        {
            // Casts the controller, so a view run under any other controller throws
            // InvalidCastException here. The model returned is the one OrderController.OnGetModel
            // created.
            get { return ((OrderController)Controller).Model; }
        }

        protected override void OnDataBind()
        {
            // The data source and the two bindings are attached only on the first data bind; later
            // calls skip to the refresh, so each control gets its binding once.
            if (_binding.DataSource == null)
            {
                _binding.DataSource = Model;
                CustomerBox.AddBinding<OrderModel>(_binding, m => m.Customer);
                QuantityBox.AddBinding<OrderModel>(_binding, m => m.Quantity);
            }
            // Rereads every bound value from the model, so changes the controller made, such as
            // the trimmed customer, appear in the controls. The false argument says the model's
            // shape is unchanged.
            _binding.ResetBindings(false);
        }
    }

    /// <summary>Step Customer: the order is entered; the customer is required.</summary>
    public class CustomerView : ShellView
    {
        public CustomerView() : base("New order", "NextAtCustomer") { }
    }

    /// <summary>Step Confirm: the same order, read-only (the controls show their read-only twins).</summary>
    public class ConfirmView : ShellView
    {
        public ConfirmView() : base("Confirm the order", "BackAtConfirm")
        {
            ReadOnly = true;
        }
    }
}
