// Stand-in for System.Workflow.Activities: evaluates, checks and prints the CodeDom of rules.
using System.CodeDom;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Workflow.Activities.Rules
{
    /// <summary>
    /// Rules are CodeDom over "this" (the object the rules run on): this, primitive values, property
    /// and field references, enum fields through a type reference, method calls (with params arrays
    /// and extension methods from the assembly of this's type), comparisons and boolean operators;
    /// actions are assignments to properties or fields and expression statements. Members are found
    /// by reflection on the runtime types when running and on the declared types when validating.
    /// </summary>
    internal static class RuleExpressions
    {
        private static readonly Type[] Numeric =
        {
            typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint),
            typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal)
        };

        #region Running

        internal static object Evaluate(CodeExpression expression, object self, Type thisType)
        {
            Type type;
            object target;
            switch (expression)
            {
                case CodeThisReferenceExpression _:
                    return self;
                case CodePrimitiveExpression e:
                    return e.Value;
                case CodePropertyReferenceExpression e:
                    target = Target(e.TargetObject, self, thisType, out type);
                    return Property(type, e.PropertyName).GetValue(target, null);
                case CodeFieldReferenceExpression e:
                    target = Target(e.TargetObject, self, thisType, out type);
                    return Field(type, e.FieldName).GetValue(target);
                case CodeMethodInvokeExpression e:
                    target = Target(e.Method.TargetObject, self, thisType, out type);
                    var args = e.Parameters.Cast<CodeExpression>().Select(p => Evaluate(p, self, thisType)).ToArray();
                    var found = FindMethod(type, target == null, e.Method.MethodName, args.Select(a => a?.GetType()).ToArray(), thisType);
                    if (found.Extension)
                    {
                        args = new[] { target }.Concat(args).ToArray();
                        target = null;
                    }
                    return found.Method.Invoke(target, Arguments(found.Method.GetParameters(), args, found.Expanded));
                case CodeBinaryOperatorExpression e:
                    return Binary(e, self, thisType);
                default:
                    // Expressions other than the cases above, such as casts, indexers, array and
                    // object creation and direction (ref or out) expressions, throw
                    // NotSupportedException in this stub, whereas the WF rules engine evaluates
                    // them.
                    throw new NotSupportedException(string.Format("{0} is not supported in rules.", expression.GetType().Name));
            }
        }

        internal static void Execute(CodeStatement statement, object self, Type thisType)
        {
            Type type;
            object target;
            switch (statement)
            {
                case CodeAssignStatement e when e.Left is CodePropertyReferenceExpression:
                    var property = (CodePropertyReferenceExpression)e.Left;
                    target = Target(property.TargetObject, self, thisType, out type);
                    var info = Property(type, property.PropertyName);
                    info.SetValue(target, ConvertTo(Evaluate(e.Right, self, thisType), info.PropertyType), null);
                    break;
                case CodeAssignStatement e when e.Left is CodeFieldReferenceExpression:
                    var field = (CodeFieldReferenceExpression)e.Left;
                    target = Target(field.TargetObject, self, thisType, out type);
                    var fieldInfo = Field(type, field.FieldName);
                    fieldInfo.SetValue(target, ConvertTo(Evaluate(e.Right, self, thisType), fieldInfo.FieldType));
                    break;
                case CodeExpressionStatement e:
                    Evaluate(e.Expression, self, thisType);
                    break;
                default:
                    throw new NotSupportedException(string.Format("{0} is not supported in rules.", Format(statement)));
            }
        }

        /// <summary>
        /// The object a member belongs to, or null and the type for a static member or an enum field.
        /// </summary>
        private static object Target(CodeExpression expression, object self, Type thisType, out Type type)
        {
            var typeReference = expression as CodeTypeReferenceExpression;
            if (typeReference != null)
            {
                type = FindType(typeReference.Type.BaseType, thisType);
                return null;
            }

            var target = Evaluate(expression, self, thisType);
            if (target == null)
            {
                throw new NullReferenceException(string.Format("{0} is null.", Format(expression)));
            }
            type = target.GetType();
            return target;
        }

        private static object Binary(CodeBinaryOperatorExpression expression, object self, Type thisType)
        {
            switch (expression.Operator)
            {
                case CodeBinaryOperatorType.BooleanAnd:
                    return (bool)Evaluate(expression.Left, self, thisType) && (bool)Evaluate(expression.Right, self, thisType);
                case CodeBinaryOperatorType.BooleanOr:
                    return (bool)Evaluate(expression.Left, self, thisType) || (bool)Evaluate(expression.Right, self, thisType);
            }

            var left = Evaluate(expression.Left, self, thisType);
            var right = Evaluate(expression.Right, self, thisType);
            switch (expression.Operator)
            {
                case CodeBinaryOperatorType.ValueEquality:
                case CodeBinaryOperatorType.IdentityEquality:
                    return AreEqual(left, right);
                case CodeBinaryOperatorType.IdentityInequality:
                    return !AreEqual(left, right);
                case CodeBinaryOperatorType.GreaterThan:
                    return Compare(left, right) > 0;
                case CodeBinaryOperatorType.GreaterThanOrEqual:
                    return Compare(left, right) >= 0;
                case CodeBinaryOperatorType.LessThan:
                    return Compare(left, right) < 0;
                case CodeBinaryOperatorType.LessThanOrEqual:
                    return Compare(left, right) <= 0;
                // Add, Subtract, Multiply, Divide, Modulus, BitwiseAnd and BitwiseOr throw here,
                // whereas WF rules evaluate these arithmetic and bitwise operators.
                default:
                    throw new NotSupportedException(string.Format("Operator {0} is not supported in rules.", expression.Operator));
            }
        }

        /// <summary>
        /// Numbers compare by value whatever their types, e.g. an int 5 equals a decimal 5.
        /// </summary>
        private static bool AreEqual(object left, object right)
        {
            return IsNumber(left) && IsNumber(right) ? Compare(left, right) == 0 : Equals(left, right);
        }

        private static int Compare(object left, object right)
        {
            if (IsNumber(left) && IsNumber(right))
            {
                return left is float || left is double || right is float || right is double ?
                    Convert.ToDouble(left).CompareTo(Convert.ToDouble(right)) :
                    Convert.ToDecimal(left).CompareTo(Convert.ToDecimal(right));
            }
            return ((IComparable)left).CompareTo(right);
        }

        private static bool IsNumber(object value)
        {
            return value != null && Array.IndexOf(Numeric, value.GetType()) >= 0;
        }

        private static object[] Arguments(ParameterInfo[] parameters, object[] args, bool expanded)
        {
            var result = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                if (expanded && i == parameters.Length - 1)
                {
                    var element = parameters[i].ParameterType.GetElementType();
                    var array = Array.CreateInstance(element, args.Length - i);
                    for (var j = 0; j < array.Length; j++)
                    {
                        array.SetValue(ConvertTo(args[i + j], element), j);
                    }
                    result[i] = array;
                }
                else
                {
                    result[i] = ConvertTo(args[i], parameters[i].ParameterType);
                }
            }
            return result;
        }

        private static object ConvertTo(object value, Type type)
        {
            return value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Validation

        internal static void Validate(CodeExpression condition, RuleValidation validation)
        {
            try
            {
                if (TypeOf(condition, validation.ThisType) != typeof(bool))
                {
                    validation.Add("The condition \"{0}\" is not a boolean expression.", Format(condition));
                }
            }
            catch (Exception e)
            {
                validation.Add(e.Message);
            }
        }

        internal static void Validate(CodeStatement statement, RuleValidation validation)
        {
            try
            {
                switch (statement)
                {
                    case CodeAssignStatement e:
                        var property = e.Left as CodePropertyReferenceExpression;
                        var writable = property != null ?
                            Property(TargetType(property.TargetObject, validation.ThisType), property.PropertyName).CanWrite :
                            e.Left is CodeFieldReferenceExpression;
                        if (!writable)
                        {
                            validation.Add("\"{0}\" cannot be assigned.", Format(e.Left));
                        }
                        else if (Fits(TypeOf(e.Right, validation.ThisType), TypeOf(e.Left, validation.ThisType)) < 0)
                        {
                            validation.Add("\"{0}\" cannot be assigned to \"{1}\".", Format(e.Right), Format(e.Left));
                        }
                        break;
                    case CodeExpressionStatement e:
                        TypeOf(e.Expression, validation.ThisType);
                        break;
                    default:
                        validation.Add("\"{0}\" is not supported in rules.", Format(statement));
                        break;
                }
            }
            catch (Exception e)
            {
                validation.Add(e.Message);
            }
        }

        /// <summary>
        /// The declared type of an expression; null stands for the null literal. Throws when a member
        /// or type is not found.
        /// </summary>
        private static Type TypeOf(CodeExpression expression, Type thisType)
        {
            switch (expression)
            {
                case CodeThisReferenceExpression _:
                    return thisType;
                case CodePrimitiveExpression e:
                    return e.Value?.GetType();
                case CodePropertyReferenceExpression e:
                    return Property(TargetType(e.TargetObject, thisType), e.PropertyName).PropertyType;
                case CodeFieldReferenceExpression e:
                    return Field(TargetType(e.TargetObject, thisType), e.FieldName).FieldType;
                case CodeMethodInvokeExpression e:
                    var args = e.Parameters.Cast<CodeExpression>().Select(p => TypeOf(p, thisType)).ToArray();
                    var target = TargetType(e.Method.TargetObject, thisType);
                    return FindMethod(target, e.Method.TargetObject is CodeTypeReferenceExpression, e.Method.MethodName, args, thisType).Method.ReturnType;
                case CodeBinaryOperatorExpression e:
                    var left = TypeOf(e.Left, thisType);
                    var right = TypeOf(e.Right, thisType);
                    if ((e.Operator == CodeBinaryOperatorType.BooleanAnd || e.Operator == CodeBinaryOperatorType.BooleanOr) &&
                        (left != typeof(bool) || right != typeof(bool)))
                    {
                        throw new InvalidOperationException(string.Format("Both sides of \"{0}\" must be boolean.", Format(e)));
                    }
                    // Comparisons and equality get the type bool whatever their operand types.
                    // Validation in this stub therefore passes operands that cannot be compared,
                    // and the failure comes only when the rule runs. WF rule validation reports
                    // such operands as errors.
                    return typeof(bool);
                default:
                    // Casts, indexers, object creation and the other expressions that WF rules
                    // accept are reported here as validation errors.
                    throw new NotSupportedException(string.Format("\"{0}\" is not supported in rules.", Format(expression)));
            }
        }

        private static Type TargetType(CodeExpression expression, Type thisType)
        {
            var typeReference = expression as CodeTypeReferenceExpression;
            var type = typeReference != null ? FindType(typeReference.Type.BaseType, thisType) : TypeOf(expression, thisType);
            if (type == null)
            {
                throw new InvalidOperationException(string.Format("\"{0}\" has no members.", Format(expression)));
            }
            return type;
        }

        #endregion

        #region Members

        private static PropertyInfo Property(Type type, string name)
        {
            var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (property == null)
            {
                throw new InvalidOperationException(string.Format("\"{0}\" is not a property of {1}.", name, type.FullName));
            }
            return property;
        }

        private static FieldInfo Field(Type type, string name)
        {
            var field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (field == null)
            {
                throw new InvalidOperationException(string.Format("\"{0}\" is not a field of {1}.", name, type.FullName));
            }
            return field;
        }

        /// <summary>
        /// The type's own methods come first; extension methods are looked for in the assembly of
        /// this's type. Among the methods that fit, the one whose parameter types match the
        /// arguments most exactly wins. A null argument type is the null literal.
        /// </summary>
        private static (MethodInfo Method, bool Expanded, bool Extension) FindMethod(Type type, bool isStatic, string name, Type[] args, Type thisType)
        {
            var flags = BindingFlags.Public | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            var found = Best(type.GetMethods(flags).Where(e => e.Name == name), args, false);
            if (found.Method == null && !isStatic)
            {
                var extensions = thisType.Assembly.GetTypes()
                    .Where(e => e.IsAbstract && e.IsSealed)
                    .SelectMany(e => e.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .Where(e => e.Name == name && e.IsDefined(typeof(ExtensionAttribute), false));
                found = Best(extensions, new[] { type }.Concat(args).ToArray(), true);
            }

            if (found.Method == null)
            {
                throw new InvalidOperationException(string.Format("No method \"{0}\" of {1} takes ({2}).", name, type.FullName,
                    string.Join(", ", args.Select(e => e == null ? "null" : e.Name))));
            }
            return found;
        }

        private static (MethodInfo Method, bool Expanded, bool Extension) Best(IEnumerable<MethodInfo> methods, Type[] args, bool extension)
        {
            (MethodInfo Method, bool Expanded, bool Extension) best = (null, false, extension);
            var bestScore = -1;
            foreach (var method in methods.Where(e => !e.IsGenericMethodDefinition))
            {
                var parameters = method.GetParameters();
                var normal = Score(parameters, args, false);
                var expanded = parameters.Length > 0 && parameters[parameters.Length - 1].IsDefined(typeof(ParamArrayAttribute), false) ?
                    Score(parameters, args, true) : -1;
                if (Math.Max(normal, expanded) > bestScore)
                {
                    bestScore = Math.Max(normal, expanded);
                    best = (method, expanded > normal, extension);
                }
            }
            return best;
        }

        /// <summary>
        /// -1 when the arguments do not fit; otherwise higher for closer parameter types. Expanded
        /// is the params form, where the last parameter's array takes the remaining arguments.
        /// </summary>
        private static int Score(ParameterInfo[] parameters, Type[] args, bool expanded)
        {
            var count = parameters.Length;
            if (expanded ? args.Length < count - 1 : args.Length != count)
            {
                return -1;
            }

            var score = 0;
            for (var i = 0; i < args.Length; i++)
            {
                var parameter = expanded && i >= count - 1 ? parameters[count - 1].ParameterType.GetElementType() : parameters[i].ParameterType;
                var fits = Fits(args[i], parameter);
                if (fits < 0)
                {
                    return -1;
                }
                score += fits;
            }
            return score;
        }

        /// <summary>
        /// 2 for the same type, 1 for an assignable type, a widening number conversion or null to a
        /// reference type, -1 otherwise.
        /// </summary>
        private static int Fits(Type arg, Type parameter)
        {
            if (arg == null)
            {
                return parameter.IsValueType && Nullable.GetUnderlyingType(parameter) == null ? -1 : 1;
            }
            if (arg == parameter)
            {
                return 2;
            }
            var from = Array.IndexOf(Numeric, arg);
            return parameter.IsAssignableFrom(arg) || (from >= 0 && Array.IndexOf(Numeric, parameter) > from) ? 1 : -1;
        }

        private static Type FindType(string name, Type thisType)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(e => e.GetType(name)).FirstOrDefault(e => e != null) ??
                thisType.Assembly.GetReferencedAssemblies().Select(e => Assembly.Load(e).GetType(name)).FirstOrDefault(e => e != null);
            if (type == null)
            {
                throw new InvalidOperationException(string.Format("Type \"{0}\" is not known.", name));
            }
            return type;
        }

        #endregion

        #region Text

        internal static string Format(CodeExpression expression)
        {
            switch (expression)
            {
                case CodeThisReferenceExpression _:
                    return "this";
                case CodePrimitiveExpression e:
                    return e.Value == null ? "null" : e.Value is string ? "\"" + e.Value + "\"" : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
                case CodePropertyReferenceExpression e:
                    return Format(e.TargetObject) + "." + e.PropertyName;
                case CodeFieldReferenceExpression e:
                    return Format(e.TargetObject) + "." + e.FieldName;
                case CodeTypeReferenceExpression e:
                    return e.Type.BaseType;
                case CodeMethodInvokeExpression e:
                    return string.Format("{0}.{1}({2})", Format(e.Method.TargetObject), e.Method.MethodName,
                        string.Join(", ", e.Parameters.Cast<CodeExpression>().Select(Format)));
                case CodeBinaryOperatorExpression e:
                    return string.Format("{0} {1} {2}", Operand(e.Left), Symbol(e.Operator), Operand(e.Right));
                default:
                    return expression.GetType().Name;
            }
        }

        internal static string Format(CodeStatement statement)
        {
            switch (statement)
            {
                case CodeAssignStatement e:
                    return Format(e.Left) + " = " + Format(e.Right);
                case CodeExpressionStatement e:
                    return Format(e.Expression);
                default:
                    return statement.GetType().Name;
            }
        }

        private static string Operand(CodeExpression expression)
        {
            return expression is CodeBinaryOperatorExpression ? "(" + Format(expression) + ")" : Format(expression);
        }

        private static string Symbol(CodeBinaryOperatorType type)
        {
            switch (type)
            {
                case CodeBinaryOperatorType.BooleanAnd:
                    return "&&";
                case CodeBinaryOperatorType.BooleanOr:
                    return "||";
                case CodeBinaryOperatorType.ValueEquality:
                case CodeBinaryOperatorType.IdentityEquality:
                    return "==";
                case CodeBinaryOperatorType.IdentityInequality:
                    return "!=";
                case CodeBinaryOperatorType.GreaterThan:
                    return ">";
                case CodeBinaryOperatorType.GreaterThanOrEqual:
                    return ">=";
                case CodeBinaryOperatorType.LessThan:
                    return "<";
                case CodeBinaryOperatorType.LessThanOrEqual:
                    return "<=";
                default:
                    return type.ToString();
            }
        }

        #endregion
    }
}
