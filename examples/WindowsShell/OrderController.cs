using System;
using System.Collections.Generic;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.Process;

namespace WindowsShell
{
    /// <summary>What the order scenario edits.</summary>
    [Serializable]
    public class OrderModel : ModelBase
    {
        public string Customer { get; set; }
        public int Quantity { get; set; }
        public int Confirmations { get; set; }
    }

    /// <summary>
    /// Controller of the scenario Shell.Order: step Customer (action Next) and step Confirm (action Back).
    /// Registers the step and action methods the way the map's generated controllers do.
    /// </summary>
    public class OrderController : ControllerBase
    {
        public OrderController()
        {
            VoidMethodDelegates["OnEnterStepCustomer"] = () => { };
            VoidMethodDelegates["OnEnterStepConfirm"] = () => Model.Confirmations++;
            VoidMethodDelegates["NextAtCustomer"] = () => DoAction("Next", new Callbacks(() => Model.Customer = (Model.Customer ?? "").Trim()), CurrentView);
            VoidMethodDelegates["BackAtConfirm"] = () => DoAction("Back", new Callbacks(() => { }), CurrentView);
            BooleanMethodDelegates["NextAtCustomer"] = () => Model.Quantity >= 0;
        }

        public OrderModel Model { get; private set; }

        protected override ModelBase OnGetModel()
        {
            return Model = new OrderModel { Quantity = 1 };
        }

        /// <summary>The callbacks of one action: the controller's work; no view callbacks, no step parameters.</summary>
        private class Callbacks : IActionCallbackContainer, ICallback, ICanDoCallback
        {
            private readonly Action _onAction;
            public Callbacks(Action onAction) { _onAction = onAction; }
            public void Run() { _onAction(); }
            public bool Check() { return true; }
            public ICanDoCallback GetCanDoInControllerCallback() { return this; }
            public ICallback GetOnBeforeInViewCallback() { return null; }
            public ICallback GetOnActionInControllerCallback() { return this; }
            public ICallback GetOnAfterInControllerCallback() { return new Callbacks(() => { }); }
            public ICallback GetOnAfterInViewCallback() { return null; }
            public Dictionary<string, object> RetrieveStepParameters() { return new Dictionary<string, object>(); }
            public void PassStepParameters() { }
        }
    }
}
