// Stand-in for CSLA .NET (Csla.dll): business rules. Rules are registered once per type
// (AddBusinessRules), run per property or all together, may be async (IsAsync + Complete), and
// leave their results in the object's BrokenRulesCollection. Own code written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Csla.Core;
using Csla.Rules.CommonRules;

namespace Csla.Rules
{
    public enum RuleSeverity
    {
        Error,
        Warning,
        Information
    }

    public interface IBusinessRule
    {
        IPropertyInfo PrimaryProperty { get; }
        List<IPropertyInfo> InputProperties { get; }
        List<IPropertyInfo> AffectedProperties { get; }
        bool IsAsync { get; }
        int Priority { get; }
        string RuleName { get; }
        void Execute(IRuleContext context);
    }

    /// <summary>Base class of rules; the primary property is always the first affected property.</summary>
    public abstract class BusinessRule : IBusinessRule
    {
        private IPropertyInfo _primaryProperty;

        protected BusinessRule()
        {
            InputProperties = new List<IPropertyInfo>();
            AffectedProperties = new List<IPropertyInfo>();
        }

        protected BusinessRule(IPropertyInfo primaryProperty)
            : this()
        {
            PrimaryProperty = primaryProperty;
        }

        public virtual IPropertyInfo PrimaryProperty
        {
            get => _primaryProperty;
            set
            {
                _primaryProperty = value;
                if (value != null && !AffectedProperties.Contains(value)) AffectedProperties.Insert(0, value);
            }
        }

        public List<IPropertyInfo> InputProperties { get; protected set; }

        public List<IPropertyInfo> AffectedProperties { get; }

        public bool IsAsync { get; protected set; }

        public int Priority { get; set; }

        private string _ruleName;

        /// <summary>Names the rule's results in the broken rules; unique within the type's rules.</summary>
        public string RuleName
        {
            get => _ruleName ?? "rule://" + GetType().FullName + "/" + (PrimaryProperty?.Name ?? "(object)");
            internal set => _ruleName = value;
        }

        protected virtual void Execute(IRuleContext context)
        {
        }

        void IBusinessRule.Execute(IRuleContext context) => Execute(context);
    }

    /// <summary>What a running rule sees and reports to.</summary>
    public interface IRuleContext
    {
        object Target { get; }
        void AddErrorResult(string description);
        void AddErrorResult(IPropertyInfo property, string description);
        void AddWarningResult(string description);
        void AddOutValue(IPropertyInfo property, object value);
        T GetInputValue<T>(PropertyInfo<T> property);
        T GetInputValue<T>(IPropertyInfo property);
        /// <summary>An async rule calls this when it has finished.</summary>
        void Complete();
    }

    internal sealed class RuleContext : IRuleContext
    {
        private readonly Action<RuleContext> _complete;
        private bool _completed;

        public RuleContext(object target, IBusinessRule rule, Action<RuleContext> complete)
        {
            Target = target;
            Rule = rule;
            _complete = complete;
            InputPropertyValues = new Dictionary<IPropertyInfo, object>();
            var managed = target as ManagedObjectBase;
            foreach (var property in rule.InputProperties)
                if (managed != null && !InputPropertyValues.ContainsKey(property))
                    InputPropertyValues[property] = managed.ReadForRule(property);
        }

        public object Target { get; }
        public IBusinessRule Rule { get; }
        public Dictionary<IPropertyInfo, object> InputPropertyValues { get; }
        public List<BrokenRule> Results { get; } = new List<BrokenRule>();
        public Dictionary<IPropertyInfo, object> OutputPropertyValues { get; } = new Dictionary<IPropertyInfo, object>();

        public void AddErrorResult(string description) => Add(Rule.PrimaryProperty, description, RuleSeverity.Error);
        public void AddErrorResult(IPropertyInfo property, string description) => Add(property, description, RuleSeverity.Error);
        public void AddWarningResult(string description) => Add(Rule.PrimaryProperty, description, RuleSeverity.Warning);

        private void Add(IPropertyInfo property, string description, RuleSeverity severity)
        {
            lock (Results) Results.Add(new BrokenRule(Rule.RuleName, description, property?.Name, severity));
        }

        public void AddOutValue(IPropertyInfo property, object value)
        {
            lock (OutputPropertyValues) OutputPropertyValues[property] = value;
        }

        public T GetInputValue<T>(PropertyInfo<T> property) => GetInputValue<T>((IPropertyInfo)property);

        /// <summary>A property not listed as input is read from the target.</summary>
        public T GetInputValue<T>(IPropertyInfo property)
        {
            if (!InputPropertyValues.TryGetValue(property, out object value))
                value = ((ManagedObjectBase)Target).ReadForRule(property);
            return value == null ? default(T) : (T)value;
        }

        public void Complete()
        {
            if (_completed) return;
            _completed = true;
            _complete?.Invoke(this);
        }
    }

    /// <summary>One broken rule of an object.</summary>
    [Serializable]
    public class BrokenRule
    {
        internal BrokenRule(string ruleName, string description, string property, RuleSeverity severity)
        {
            RuleName = ruleName;
            Description = description;
            Property = property;
            Severity = severity;
        }

        public string RuleName { get; }
        public string Description { get; }
        /// <summary>The name of the property the rule reports on (null for an object rule).</summary>
        public string Property { get; }
        public RuleSeverity Severity { get; }

        public override string ToString() => Description;
    }

    [Serializable]
    public class BrokenRulesCollection : ReadOnlyCollection<BrokenRule>
    {
        internal BrokenRulesCollection()
            : base(new List<BrokenRule>())
        {
        }

        internal void Replace(string ruleName, IEnumerable<BrokenRule> results)
        {
            var list = (List<BrokenRule>)Items;
            list.RemoveAll(r => r.RuleName == ruleName);
            list.AddRange(results);
        }

        internal void Reset(IEnumerable<BrokenRule> rules)
        {
            var list = (List<BrokenRule>)Items;
            list.Clear();
            list.AddRange(rules);
        }

        /// <summary>The descriptions, one a line.</summary>
        public override string ToString() => string.Join(Environment.NewLine, this.Select(r => r.Description));

        public string ToString(RuleSeverity severity) => string.Join(Environment.NewLine, this.Where(r => r.Severity == severity).Select(r => r.Description));
    }

    /// <summary>The broken rules of one object in a graph (GetAllBrokenRules).</summary>
    public class BrokenRulesNode
    {
        internal BrokenRulesNode(object obj, BrokenRulesCollection brokenRules)
        {
            Object = obj;
            BrokenRules = brokenRules;
        }

        public object Object { get; }
        public BrokenRulesCollection BrokenRules { get; }
    }

    /// <summary>
    /// As in CSLA this is a flat list of nodes, but the nodes in this stub carry only the object
    /// and its broken rules, with none of the Node and Parent values that CSLA's BrokenRulesNode
    /// uses to tie a child to its parent.
    /// </summary>
    public class BrokenRulesTree : List<BrokenRulesNode>
    {
    }

    /// <summary>The rules of one object: registration per type, checking and broken rules.</summary>
    [Serializable]
    public class BusinessRules
    {
        private sealed class TypeRules
        {
            public readonly List<IBusinessRule> Rules = new List<IBusinessRule>();
            public bool Initialized;
        }

        private static readonly Dictionary<Type, TypeRules> s_typeRules = new Dictionary<Type, TypeRules>();

        [NonSerialized] private Core.BusinessBase _target;
        [NonSerialized] private int _running;
        [NonSerialized] private int _asyncRunning;
        [NonSerialized] private EventHandler _runRulesCompleted;
        [NonSerialized] private List<IBusinessRule> _instanceRules;
        private readonly BrokenRulesCollection _brokenRules = new BrokenRulesCollection();
        private bool _suppressRuleChecking;

        internal BusinessRules(Core.BusinessBase target)
        {
            _target = target;
        }

        internal void SetTarget(Core.BusinessBase target) => _target = target;

        /// <summary>Runs AddBusinessRules once for the first object of each type.</summary>
        internal static void InitializeTypeRules(Core.BusinessBase target, Action addBusinessRules)
        {
            TypeRules rules = GetTypeRules(target.GetType());
            if (rules.Initialized) return;
            lock (rules)
            {
                if (rules.Initialized) return;
                addBusinessRules();
                rules.Initialized = true;
            }
        }

        private static TypeRules GetTypeRules(Type type)
        {
            lock (s_typeRules)
            {
                if (!s_typeRules.TryGetValue(type, out var rules)) s_typeRules[type] = rules = new TypeRules();
                return rules;
            }
        }

        /// <summary>The rules of the type, then those added to this object only.</summary>
        private List<IBusinessRule> Rules
        {
            get
            {
                var rules = GetTypeRules(_target.GetType()).Rules;
                List<IBusinessRule> result;
                lock (rules) result = rules.ToList();
                if (_instanceRules != null) result.AddRange(_instanceRules);
                return result;
            }
        }

        public bool SuppressRuleChecking
        {
            get => _suppressRuleChecking;
            set => _suppressRuleChecking = value;
        }

        /// <summary>Raised when a check ends with no async rule still running.</summary>
        public event EventHandler RunRulesCompleted
        {
            add => _runRulesCompleted += value;
            remove => _runRulesCompleted -= value;
        }

        internal bool IsValid
        {
            get { lock (this) return !_brokenRules.Any(r => r.Severity == RuleSeverity.Error); }
        }

        internal bool RunningAsyncRules => _asyncRunning > 0;

        /// <summary>
        /// A rule added in AddBusinessRules serves every object of the type; one added later serves
        /// this object only.
        /// </summary>
        public void AddRule(IBusinessRule rule)
        {
            var typeRules = GetTypeRules(_target.GetType());
            if (typeRules.Initialized)
            {
                if (rule is BusinessRule own && Rules.Any(r => r.RuleName == own.RuleName))
                    own.RuleName = own.RuleName + "#" + Rules.Count;
                if (_instanceRules == null) _instanceRules = new List<IBusinessRule>();
                _instanceRules.Add(rule);
                return;
            }
            var rules = typeRules.Rules;
            lock (rules)
            {
                if (rule is BusinessRule named && rules.Any(r => r.RuleName == named.RuleName))
                    named.RuleName = named.RuleName + "#" + rules.Count;
                rules.Add(rule);
            }
        }

        /// <summary>
        /// Turns the ValidationAttributes of the object's properties into rules, on the registered
        /// property of that name (an unregistered one is read through its getter).
        /// </summary>
        internal void AddDataAnnotations()
        {
            var registered = new Dictionary<string, IPropertyInfo>();
            foreach (var property in PropertyRegistry.GetAll(_target.GetType()))
                registered[property.Name] = property;
            var seen = new HashSet<string>();
            for (Type t = _target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var clr in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!seen.Add(clr.Name)) continue;
                    var attributes = Attribute.GetCustomAttributes(clr, typeof(ValidationAttribute), true);
                    if (attributes.Length == 0) continue;
                    if (!registered.TryGetValue(clr.Name, out var property))
                        property = new PropertyInfo<object>(clr.Name, null, null, RelationshipTypes.PrivateField);
                    foreach (ValidationAttribute attribute in attributes)
                        AddRule(new DataAnnotation(property, attribute));
                }
            }
        }

        public BrokenRulesCollection GetBrokenRules() => _brokenRules;

        internal void RestoreBrokenRules(List<BrokenRule> rules)
        {
            lock (this) _brokenRules.Reset(rules);
        }

        /// <summary>Runs every rule of the object; returns the names of the properties affected.</summary>
        public List<string> CheckRules()
        {
            var affected = new List<string>();
            if (_suppressRuleChecking) return affected;
            _running++;
            try
            {
                foreach (var rule in Rules.OrderBy(r => r.Priority))
                    RunRule(rule, affected);
            }
            finally
            {
                _running--;
            }
            CheckComplete();
            return affected;
        }

        /// <summary>
        /// Runs the rules of one property, then those of the properties they affect and of the
        /// rules that take it as input; returns the names of the properties affected.
        /// </summary>
        public List<string> CheckRules(IPropertyInfo property)
        {
            var affected = new List<string> { property.Name };
            // When checking is suppressed this stub still returns a list holding the property's
            // own name, where CSLA returns an empty list. A null property also fails here at
            // property.Name, where CSLA throws ArgumentNullException.
            if (_suppressRuleChecking) return affected;
            _running++;
            try
            {
                var rules = Rules;
                var ran = new HashSet<IBusinessRule>();
                foreach (var rule in rules.Where(r => r.PrimaryProperty?.Name == property.Name).OrderBy(r => r.Priority))
                    if (ran.Add(rule)) RunRule(rule, affected);
                var cascade = affected.Where(n => n != property.Name).ToList();
                foreach (var rule in rules.Where(r => r.PrimaryProperty != null &&
                        (cascade.Contains(r.PrimaryProperty.Name) || r.InputProperties.Any(i => i.Name == property.Name))).OrderBy(r => r.Priority))
                    if (ran.Add(rule)) RunRule(rule, affected);
            }
            finally
            {
                _running--;
            }
            CheckComplete();
            return affected;
        }

        private void RunRule(IBusinessRule rule, List<string> affected)
        {
            foreach (var property in rule.AffectedProperties)
                if (!affected.Contains(property.Name)) affected.Add(property.Name);
            if (rule.IsAsync)
                lock (this) _asyncRunning++;
            var context = new RuleContext(_target, rule, rule.IsAsync ? (Action<RuleContext>)AsyncRuleComplete : null);
            try
            {
                rule.Execute(context);
            }
            catch (Exception ex)
            {
                context.AddErrorResult(rule.RuleName + ": " + ex.Message);
                if (rule.IsAsync) context.Complete();
            }
            if (!rule.IsAsync) Apply(context);
        }

        private void Apply(RuleContext context)
        {
            lock (this)
            {
                List<BrokenRule> results;
                lock (context.Results) results = context.Results.ToList();
                _brokenRules.Replace(context.Rule.RuleName, results);
            }
            List<KeyValuePair<IPropertyInfo, object>> outValues;
            lock (context.OutputPropertyValues) outValues = context.OutputPropertyValues.ToList();
            foreach (var item in outValues)
                _target.LoadOutValue(item.Key, item.Value);
        }

        private void AsyncRuleComplete(RuleContext context)
        {
            Apply(context);
            lock (this) _asyncRunning--;
            foreach (var property in context.Rule.AffectedProperties)
                _target.RaisePropertyChanged(property.Name);
            CheckComplete();
        }

        private void CheckComplete()
        {
            bool complete;
            lock (this) complete = _running == 0 && _asyncRunning == 0;
            if (!complete) return;
            _target.RaiseValidationComplete();
            _runRulesCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The broken rules of the object and of all its children, grandchildren, ...</summary>
        public static BrokenRulesTree GetAllBrokenRules(object root) => GetAllBrokenRules(root, true);

        public static BrokenRulesTree GetAllBrokenRules(object root, bool errorsOnly)
        {
            var tree = new BrokenRulesTree();
            AddBrokenRules(tree, root, errorsOnly);
            return tree;
        }

        private static void AddBrokenRules(BrokenRulesTree tree, object obj, bool errorsOnly)
        {
            if (obj is Core.BusinessBase business)
            {
                var rules = business.BrokenRulesCollection;
                if (rules.Any(r => !errorsOnly || r.Severity == RuleSeverity.Error))
                    tree.Add(new BrokenRulesNode(obj, rules));
                foreach (object child in business.Fields.GetChildren()) AddBrokenRules(tree, child, errorsOnly);
            }
            else if (obj is IEditableCollection && obj is System.Collections.IEnumerable items)
            {
                foreach (object child in items) AddBrokenRules(tree, child, errorsOnly);
            }
        }
    }
}

namespace Csla.Rules.CommonRules
{
    /// <summary>A change of the primary property re-runs the rules of the dependent properties.</summary>
    public class Dependency : BusinessRule
    {
        public Dependency(IPropertyInfo primaryProperty, params IPropertyInfo[] dependencyProperties)
            : base(primaryProperty)
        {
            AffectedProperties.AddRange(dependencyProperties);
        }
    }

    /// <summary>The value must not be below the minimum.</summary>
    public class MinValue<T> : BusinessRule where T : IComparable
    {
        public MinValue(IPropertyInfo primaryProperty, T min)
            : base(primaryProperty)
        {
            Min = min;
            InputProperties.Add(primaryProperty);
        }

        public T Min { get; }

        protected override void Execute(IRuleContext context)
        {
            object value = context.GetInputValue<object>(PrimaryProperty);
            if (value != null && ((IComparable)value).CompareTo(Min) < 0)
                context.AddErrorResult(string.Format("{0} can not be less than {1}.", PrimaryProperty.FriendlyName, Min));
        }
    }

    /// <summary>The text must have at least the given number of characters.</summary>
    public class MinLength : BusinessRule
    {
        public MinLength(IPropertyInfo primaryProperty, int length)
            : base(primaryProperty)
        {
            Length = length;
            InputProperties.Add(primaryProperty);
        }

        public int Length { get; }

        protected override void Execute(IRuleContext context)
        {
            string value = context.GetInputValue<object>(PrimaryProperty)?.ToString() ?? string.Empty;
            if (value.Length < Length)
                context.AddErrorResult(string.Format("{0} must be at least {1} characters long.", PrimaryProperty.FriendlyName, Length));
        }
    }

    /// <summary>The text must have no more than the given number of characters.</summary>
    public class MaxLength : BusinessRule
    {
        public MaxLength(IPropertyInfo primaryProperty, int length)
            : base(primaryProperty)
        {
            Length = length;
            InputProperties.Add(primaryProperty);
        }

        public int Length { get; }

        protected override void Execute(IRuleContext context)
        {
            string value = context.GetInputValue<object>(PrimaryProperty)?.ToString() ?? string.Empty;
            if (value.Length > Length)
                context.AddErrorResult(string.Format("{0} can not exceed {1} characters.", PrimaryProperty.FriendlyName, Length));
        }
    }

    /// <summary>A DataAnnotations attribute of a property (Required, StringLength, ...) run as a rule.</summary>
    public class DataAnnotation : BusinessRule
    {
        public DataAnnotation(IPropertyInfo primaryProperty, ValidationAttribute attribute)
            : base(primaryProperty)
        {
            Attribute = attribute;
            InputProperties.Add(primaryProperty);
        }

        public ValidationAttribute Attribute { get; }

        protected override void Execute(IRuleContext context)
        {
            var validationContext = new ValidationContext(context.Target, null, null)
            {
                MemberName = PrimaryProperty.Name,
                DisplayName = PrimaryProperty.FriendlyName
            };
            var result = Attribute.GetValidationResult(context.GetInputValue<object>(PrimaryProperty), validationContext);
            if (result != null) context.AddErrorResult(result.ErrorMessage);
        }
    }
}
