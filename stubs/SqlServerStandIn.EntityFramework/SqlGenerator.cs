// Stand-in for SQL Server: turns EF6 query and modification command trees into PostgreSQL.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Common.CommandTrees.ExpressionBuilder;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Text;

namespace SqlServerStandIn.EntityFramework
{
    /// <summary>
    /// Every relational node becomes its own SELECT, used by its parent as a subquery under the
    /// node's binding variable. Each node keeps, for every scalar member of its element type (a
    /// path such as "Extent1.Id"), the column that holds it, in the element type's member order,
    /// so that Join1.Extent1.Id resolves and the top-level columns come out in the order EF reads
    /// them (by position). Constants are literals in queries and parameters in DML, or literals
    /// everywhere when no parameter list is given (migration history rows).
    /// </summary>
    internal sealed class SqlGenerator
    {
        private readonly List<ParameterSpec> _constantParameters;
        private readonly List<KeyValuePair<string, Source>> _scope = new List<KeyValuePair<string, Source>>();
        private readonly HashSet<string> _aliases = new HashSet<string>(StringComparer.Ordinal);

        /// <param name="constantParameters">Receives a parameter for each constant; null writes literals.</param>
        public SqlGenerator(List<ParameterSpec> constantParameters)
        {
            _constantParameters = constantParameters;
        }

        public string Query(DbQueryCommandTree tree)
        {
            return AsSelect(Relational(tree.Query));
        }

        public string Modification(DbModificationCommandTree tree)
        {
            var scan = tree.Target.Expression as DbScanExpression;
            if (scan == null)
            {
                throw new NotSupportedException("The SQL Server stand-in only modifies tables (" + tree.Target.Expression.ExpressionKind + ").");
            }
            Relation table = Scan(scan);
            Push(tree.Target.VariableName, new Source(null, table));
            try
            {
                var insert = tree as DbInsertCommandTree;
                if (insert != null)
                {
                    var columns = insert.SetClauses.Cast<DbSetClause>().Select(c => SetColumn(c)).ToList();
                    var values = insert.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Value)).ToList();
                    string body = columns.Count == 0
                        ? " DEFAULT VALUES"
                        : " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")";
                    return "INSERT INTO " + table.Sql + body + Returning(insert.Returning);
                }
                var update = tree as DbUpdateCommandTree;
                if (update != null)
                {
                    string where = update.Predicate == null ? string.Empty : " WHERE " + Scalar(update.Predicate);
                    if (update.SetClauses.Count == 0)
                    {
                        if (update.Returning != null)
                        {
                            return "SELECT " + ReturningItems(update.Returning) + " FROM " + table.Sql + where;
                        }
                        string first = SqlText.Quote(table.Columns[0].Name);
                        // Writing the first column to itself still counts each matching row, much
                        // as the SQL Server provider's UPDATE that only assigns a variable does.
                        // Unlike that statement, PostgreSQL writes a new version of each matched
                        // row.
                        return "UPDATE " + table.Sql + " SET " + first + " = " + first + where;
                    }
                    var sets = update.SetClauses.Cast<DbSetClause>().Select(c => SetColumn(c) + " = " + Scalar(c.Value));
                    return "UPDATE " + table.Sql + " SET " + string.Join(", ", sets) + where + Returning(update.Returning);
                }
                var delete = tree as DbDeleteCommandTree;
                if (delete != null)
                {
                    string where = delete.Predicate == null ? string.Empty : " WHERE " + Scalar(delete.Predicate);
                    return "DELETE FROM " + table.Sql + where;
                }
                throw new NotSupportedException("The SQL Server stand-in can't run command tree " + tree.GetType().Name + ".");
            }
            finally
            {
                Pop(1);
            }
        }

        private static string SetColumn(DbSetClause clause)
        {
            return SqlText.Id(((DbPropertyExpression)clause.Property).Property.Name);
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? string.Empty : " RETURNING " + ReturningItems(returning);
        }

        /// <summary>EF reads returned columns by their store names, so the aliases keep EF's case.</summary>
        private string ReturningItems(DbExpression returning)
        {
            var row = (DbNewInstanceExpression)returning;
            var members = Members(row.ResultType);
            var items = new List<string>();
            for (int i = 0; i < members.Count; i++)
            {
                items.Add(Scalar(row.Arguments[i]) + " AS " + SqlText.Alias(members[i].Name));
            }
            return string.Join(", ", items);
        }

        // ---- relational nodes ----

        private Relation Relational(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return Scan((DbScanExpression)e);
                case DbExpressionKind.Filter:
                    return Filter((DbFilterExpression)e);
                case DbExpressionKind.Project:
                    return Project((DbProjectExpression)e);
                case DbExpressionKind.Sort:
                    return Sort((DbSortExpression)e);
                case DbExpressionKind.Skip:
                    return Skip((DbSkipExpression)e);
                case DbExpressionKind.Limit:
                    return Limit((DbLimitExpression)e);
                case DbExpressionKind.Distinct:
                    return Distinct((DbDistinctExpression)e);
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    return Join((DbJoinExpression)e);
                case DbExpressionKind.CrossJoin:
                    return CrossJoin((DbCrossJoinExpression)e);
                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                    return Apply((DbApplyExpression)e);
                case DbExpressionKind.UnionAll:
                case DbExpressionKind.Intersect:
                case DbExpressionKind.Except:
                    return SetOperation((DbBinaryExpression)e);
                case DbExpressionKind.NewInstance:
                    return Rows((DbNewInstanceExpression)e);
                default:
                    throw Unsupported(e);
            }
        }

        private Relation Scan(DbScanExpression scan)
        {
            var set = scan.Target as EntitySet;
            if (set == null)
            {
                throw new NotSupportedException("The SQL Server stand-in can only scan entity sets (" + scan.Target.Name + ").");
            }
            var relation = new Relation();
            if (set.DefiningQuery != null)
            {
                relation.Sql = set.DefiningQuery;
            }
            else
            {
                relation.IsTable = true;
                relation.Sql = SqlText.Table(set.Schema, set.Table ?? set.Name);
            }
            foreach (EdmProperty property in set.ElementType.Properties)
            {
                relation.Columns.Add(new Column(property.Name, SqlText.Name(property.Name), property.TypeUsage));
            }
            return relation;
        }

        private Relation Filter(DbFilterExpression filter)
        {
            Source input = Bind(filter.Input);
            var select = new Select(FromItem(input));
            select.Where = Scalar(filter.Predicate);
            PassThrough(select, input, string.Empty);
            Pop(1);
            return select.Build();
        }

        private Relation Project(DbProjectExpression project)
        {
            Source input;
            string orderBy = null;
            int pushed = 1;
            var sort = project.Input.Expression as DbSortExpression;
            if (sort != null)
            {
                // Project over Sort: one SELECT with the sort's ORDER BY, so the order holds.
                input = Bind(sort.Input);
                orderBy = OrderBy(sort.SortOrder);
                Push(project.Input.VariableName, input);
                pushed = 2;
            }
            else
            {
                input = Bind(project.Input);
            }
            var select = new Select(FromItem(input));
            select.OrderBy = orderBy;
            foreach (Item item in Flatten(project.Projection, string.Empty))
            {
                select.Add(item.Path, item.Sql, item.Type);
            }
            Pop(pushed);
            return select.Build();
        }

        private Relation Sort(DbSortExpression sort)
        {
            Source input = Bind(sort.Input);
            var select = new Select(FromItem(input));
            select.OrderBy = OrderBy(sort.SortOrder);
            PassThrough(select, input, string.Empty);
            Pop(1);
            return select.Build();
        }

        private Relation Skip(DbSkipExpression skip)
        {
            Source input = Bind(skip.Input);
            var select = new Select(FromItem(input));
            select.OrderBy = OrderBy(skip.SortOrder);
            select.Offset = Scalar(skip.Count);
            PassThrough(select, input, string.Empty);
            Pop(1);
            return select.Build();
        }

        private Relation Limit(DbLimitExpression limit)
        {
            Source input;
            int pushed = 0;
            string orderBy = null;
            string offset = null;
            var sort = limit.Argument as DbSortExpression;
            var skip = limit.Argument as DbSkipExpression;
            if (sort != null)
            {
                input = Bind(sort.Input);
                orderBy = OrderBy(sort.SortOrder);
                pushed = 1;
            }
            else if (skip != null)
            {
                input = Bind(skip.Input);
                orderBy = OrderBy(skip.SortOrder);
                offset = Scalar(skip.Count);
                pushed = 1;
            }
            else
            {
                input = new Source(NewAlias("Limit"), Relational(limit.Argument));
            }
            var select = new Select(FromItem(input));
            select.OrderBy = orderBy;
            select.Offset = offset;
            select.Limit = Scalar(limit.Limit);
            select.WithTies = limit.WithTies && orderBy != null;
            PassThrough(select, input, string.Empty);
            Pop(pushed);
            return select.Build();
        }

        private Relation Distinct(DbDistinctExpression distinct)
        {
            var input = new Source(NewAlias("Distinct"), Relational(distinct.Argument));
            var select = new Select(FromItem(input));
            select.Distinct = true;
            PassThrough(select, input, string.Empty);
            return select.Build();
        }

        /// <summary>
        /// Two levels: the inner SELECT computes the keys as columns beside the input's columns, the
        /// outer one groups by those columns. So constant keys are never read as GROUP BY ordinals
        /// and the SELECT list always matches the GROUP BY.
        /// </summary>
        private Relation GroupBy(DbGroupByExpression groupBy)
        {
            DbGroupExpressionBinding binding = groupBy.Input;
            var input = new Source(NewAlias(binding.VariableName), Relational(binding.Expression));
            Push(binding.VariableName, input);
            Push(binding.GroupVariableName, input);
            var inner = new Select(FromItem(input));
            PassThrough(inner, input, string.Empty);
            for (int i = 0; i < groupBy.Keys.Count; i++)
            {
                DbExpression key = groupBy.Keys[i];
                if (!IsScalar(key.ResultType))
                {
                    throw new NotSupportedException("The SQL Server stand-in can't group by a structured key.");
                }
                inner.Add("#key" + i, Scalar(key), key.ResultType, "K" + i);
            }
            Pop(2);
            Relation keyed = inner.Build();

            var grouped = new Source(NewAlias("GroupBy"), keyed);
            Push(binding.VariableName, grouped);
            Push(binding.GroupVariableName, grouped);
            var select = new Select(FromItem(grouped));
            IList<EdmProperty> members = Members(ElementType(groupBy.ResultType));
            var keys = new List<string>();
            int m = 0;
            for (int i = 0; i < groupBy.Keys.Count; i++)
            {
                string column = grouped.Ref(keyed.Find("#key" + i));
                keys.Add(column);
                select.Add(members[m++].Name, column, groupBy.Keys[i].ResultType);
            }
            foreach (DbAggregate aggregate in groupBy.Aggregates)
            {
                select.Add(members[m++].Name, Aggregate(aggregate), aggregate.ResultType);
            }
            select.GroupBy = keys.Count == 0 ? null : string.Join(", ", keys);
            Pop(2);
            return select.Build();
        }

        private Relation Join(DbJoinExpression join)
        {
            Source left = Bind(join.Left);
            Source right = Bind(join.Right);
            string keyword = join.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN "
                : join.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
            var select = new Select(FromItem(left) + keyword + FromItem(right) + " ON " + Scalar(join.JoinCondition));
            PassThrough(select, left, join.Left.VariableName);
            PassThrough(select, right, join.Right.VariableName);
            Pop(2);
            return select.Build();
        }

        private Relation CrossJoin(DbCrossJoinExpression join)
        {
            var sources = join.Inputs.Select(Bind).ToList();
            var select = new Select(string.Join(" CROSS JOIN ", sources.Select(FromItem)));
            for (int i = 0; i < sources.Count; i++)
            {
                PassThrough(select, sources[i], join.Inputs[i].VariableName);
            }
            Pop(sources.Count);
            return select.Build();
        }

        private Relation Apply(DbApplyExpression apply)
        {
            Source input = Bind(apply.Input);
            Source applied = Bind(apply.Apply);
            string item = applied.Relation.IsTable ? FromItem(applied) : "LATERAL " + FromItem(applied);
            string from = apply.ExpressionKind == DbExpressionKind.CrossApply
                ? FromItem(input) + " CROSS JOIN " + item
                : FromItem(input) + " LEFT JOIN " + item + " ON TRUE";
            var select = new Select(from);
            PassThrough(select, input, apply.Input.VariableName);
            PassThrough(select, applied, apply.Apply.VariableName);
            Pop(2);
            return select.Build();
        }

        private Relation SetOperation(DbBinaryExpression operation)
        {
            var left = new Source(NewAlias("SetLeft"), Relational(operation.Left));
            var right = new Source(NewAlias("SetRight"), Relational(operation.Right));
            var leftSelect = new Select(FromItem(left));
            PassThrough(leftSelect, left, string.Empty);
            var rightSelect = new Select(FromItem(right));
            // The branches match by position; their member names may differ.
            for (int i = 0; i < left.Relation.Columns.Count; i++)
            {
                Column column = left.Relation.Columns[i];
                rightSelect.Add(column.Path, right.Ref(right.Relation.Columns[i]), column.Type);
            }
            string keyword = operation.ExpressionKind == DbExpressionKind.UnionAll ? " UNION ALL "
                : operation.ExpressionKind == DbExpressionKind.Intersect ? " INTERSECT " : " EXCEPT ";
            Relation first = leftSelect.Build();
            var result = new Relation { Sql = first.Sql + keyword + rightSelect.Build().Sql };
            result.Columns.AddRange(first.Columns);
            return result;
        }

        /// <summary>A collection constructor {a, b}: one SELECT per element, UNION ALL.</summary>
        private Relation Rows(DbNewInstanceExpression rows)
        {
            if (!(rows.ResultType.EdmType is CollectionType))
            {
                throw Unsupported(rows);
            }
            TypeUsage elementType = ElementType(rows.ResultType);
            if (rows.Arguments.Count == 0)
            {
                var empty = new Select(null);
                foreach (Item item in FlattenType(elementType, string.Empty))
                {
                    empty.Add(item.Path, NullOf(item.Type), item.Type);
                }
                empty.Where = "FALSE";
                return empty.Build();
            }
            var parts = new List<Relation>();
            foreach (DbExpression element in rows.Arguments)
            {
                var select = new Select(null);
                foreach (Item item in Flatten(element, string.Empty))
                {
                    select.Add(item.Path, item.Sql, item.Type);
                }
                parts.Add(select.Build());
            }
            var result = new Relation { Sql = string.Join(" UNION ALL ", parts.Select(p => p.Sql)) };
            result.Columns.AddRange(parts[0].Columns);
            return result;
        }

        private string OrderBy(IList<DbSortClause> keys)
        {
            // SQL Server puts NULLs first when ascending; a constant key orders nothing (and a
            // number would be read as a column ordinal).
            var items = keys
                .Where(k => k.Expression.ExpressionKind != DbExpressionKind.Constant && k.Expression.ExpressionKind != DbExpressionKind.Null)
                .Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST"))
                .ToList();
            return items.Count == 0 ? null : string.Join(", ", items);
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = aggregate as DbFunctionAggregate;
            if (function == null)
            {
                throw new NotSupportedException("The SQL Server stand-in can't compute aggregate " + aggregate.GetType().Name + ".");
            }
            string argument = (function.Distinct ? "DISTINCT " : string.Empty)
                + (function.Arguments.Count == 0 ? "*" : Scalar(function.Arguments[0]));
            string resultType = StandInProviderManifest.CastName(function.ResultType);
            switch (function.Function.Name)
            {
                case "Count":
                    return "CAST(COUNT(" + argument + ") AS integer)";
                case "BigCount":
                    return "COUNT(" + argument + ")";
                case "Sum":
                    return "CAST(SUM(" + argument + ") AS " + resultType + ")";
                case "Avg":
                    // When the result type is an integer type, PostgreSQL's AVG yields numeric and
                    // this cast rounds it (values 1 and 2 average to 2). SQL Server's AVG over
                    // integers truncates instead (giving 1).
                    return "CAST(AVG(" + argument + ") AS " + resultType + ")";
                case "Min":
                    return (resultType == "boolean" ? "bool_and(" : "MIN(") + argument + ")";
                case "Max":
                    return (resultType == "boolean" ? "bool_or(" : "MAX(") + argument + ")";
                case "StDev":
                    return "CAST(stddev_samp(" + argument + ") AS double precision)";
                case "StDevP":
                    return "CAST(stddev_pop(" + argument + ") AS double precision)";
                case "Var":
                    return "CAST(var_samp(" + argument + ") AS double precision)";
                case "VarP":
                    return "CAST(var_pop(" + argument + ") AS double precision)";
                default:
                    throw new NotSupportedException("The SQL Server stand-in can't compute aggregate " + function.Function.FullName + ".");
            }
        }

        // ---- structured values ----

        /// <summary>The scalar leaves of a (possibly nested) row, entity or scalar value, in member order.</summary>
        private List<Item> Flatten(DbExpression e, string path)
        {
            var items = new List<Item>();
            Flatten(e, path, items);
            return items;
        }

        private void Flatten(DbExpression e, string path, List<Item> items)
        {
            if (IsScalar(e.ResultType))
            {
                items.Add(new Item(path, Scalar(e), e.ResultType));
                return;
            }
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.NewInstance:
                    var instance = (DbNewInstanceExpression)e;
                    IList<EdmProperty> members = Members(e.ResultType);
                    for (int i = 0; i < members.Count; i++)
                    {
                        Flatten(instance.Arguments[i], JoinPath(path, members[i].Name), items);
                    }
                    return;
                case DbExpressionKind.VariableReference:
                case DbExpressionKind.Property:
                    var names = new List<string>();
                    DbExpression root = Unwind(e, names);
                    if (root.ExpressionKind == DbExpressionKind.VariableReference)
                    {
                        Source source = Lookup(((DbVariableReferenceExpression)root).VariableName);
                        string prefix = string.Join(".", names);
                        foreach (Column column in source.Relation.Columns)
                        {
                            string rest;
                            if (prefix.Length == 0)
                            {
                                rest = column.Path;
                            }
                            else if (column.Path == prefix)
                            {
                                rest = string.Empty;
                            }
                            else if (column.Path.StartsWith(prefix + ".", StringComparison.Ordinal))
                            {
                                rest = column.Path.Substring(prefix.Length + 1);
                            }
                            else
                            {
                                continue;
                            }
                            items.Add(new Item(JoinPath(path, rest), source.Ref(column), column.Type));
                        }
                        return;
                    }
                    if (root.ExpressionKind == DbExpressionKind.NewInstance && names.Count > 0)
                    {
                        Flatten(MemberArgument((DbNewInstanceExpression)root, names), path, items);
                        return;
                    }
                    break;
                case DbExpressionKind.Null:
                    foreach (Item item in FlattenType(e.ResultType, path))
                    {
                        items.Add(new Item(item.Path, NullOf(item.Type), item.Type));
                    }
                    return;
                case DbExpressionKind.Case:
                    var caseExpression = (DbCaseExpression)e;
                    var thens = caseExpression.Then.Select(t => Flatten(t, path)).ToList();
                    List<Item> otherwise = Flatten(caseExpression.Else, path);
                    var whens = caseExpression.When.Select(Scalar).ToList();
                    for (int k = 0; k < otherwise.Count; k++)
                    {
                        var sql = new StringBuilder("CASE");
                        for (int i = 0; i < whens.Count; i++)
                        {
                            sql.Append(" WHEN ").Append(whens[i]).Append(" THEN ").Append(thens[i][k].Sql);
                        }
                        sql.Append(" ELSE ").Append(otherwise[k].Sql).Append(" END");
                        items.Add(new Item(otherwise[k].Path, sql.ToString(), otherwise[k].Type));
                    }
                    return;
            }
            throw Unsupported(e);
        }

        private static List<Item> FlattenType(TypeUsage type, string path)
        {
            var items = new List<Item>();
            if (IsScalar(type))
            {
                items.Add(new Item(path, null, type));
                return items;
            }
            foreach (EdmProperty member in Members(type))
            {
                items.AddRange(FlattenType(member.TypeUsage, JoinPath(path, member.Name)));
            }
            return items;
        }

        /// <summary>Collects the property names of a.b.c (outermost last) and returns the root a.</summary>
        private static DbExpression Unwind(DbExpression e, List<string> names)
        {
            while (e.ExpressionKind == DbExpressionKind.Property)
            {
                var property = (DbPropertyExpression)e;
                names.Insert(0, property.Property.Name);
                e = property.Instance;
            }
            return e;
        }

        /// <summary>The argument of a row constructor that a member path names (names is consumed).</summary>
        private static DbExpression MemberArgument(DbNewInstanceExpression instance, List<string> names)
        {
            IList<EdmProperty> members = Members(instance.ResultType);
            int index = members.Select(m => m.Name).ToList().IndexOf(names[0]);
            if (index < 0)
            {
                throw new InvalidOperationException("The SQL Server stand-in found no member " + names[0] + ".");
            }
            DbExpression argument = instance.Arguments[index];
            names.RemoveAt(0);
            foreach (string name in names)
            {
                argument = argument.Property(name);
            }
            return argument;
        }

        // ---- scalar expressions ----

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Constant((DbConstantExpression)e);
                case DbExpressionKind.Null:
                    return NullOf(e.ResultType);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.VariableReference:
                case DbExpressionKind.Property:
                    return Member(e);
                case DbExpressionKind.Equals:
                    return Binary((DbBinaryExpression)e, " = ");
                case DbExpressionKind.NotEquals:
                    return Binary((DbBinaryExpression)e, " <> ");
                case DbExpressionKind.LessThan:
                    return Binary((DbBinaryExpression)e, " < ");
                case DbExpressionKind.LessThanOrEquals:
                    return Binary((DbBinaryExpression)e, " <= ");
                case DbExpressionKind.GreaterThan:
                    return Binary((DbBinaryExpression)e, " > ");
                case DbExpressionKind.GreaterThanOrEquals:
                    return Binary((DbBinaryExpression)e, " >= ");
                case DbExpressionKind.And:
                    return Binary((DbBinaryExpression)e, " AND ");
                case DbExpressionKind.Or:
                    return Binary((DbBinaryExpression)e, " OR ");
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return IsNull(((DbIsNullExpression)e).Argument);
                case DbExpressionKind.Like:
                    var like = (DbLikeExpression)e;
                    // Without ESCAPE, PostgreSQL would treat a backslash as escape; SQL Server has none.
                    string escape = like.Escape.ExpressionKind == DbExpressionKind.Null ? "''" : Scalar(like.Escape);
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern) + " ESCAPE " + escape + ")";
                case DbExpressionKind.In:
                    var inExpression = (DbInExpression)e;
                    if (inExpression.List.Count == 0)
                    {
                        return "FALSE";
                    }
                    return "(" + Scalar(inExpression.Item) + " IN (" + string.Join(", ", inExpression.List.Select(Scalar)) + "))";
                case DbExpressionKind.Plus:
                    return Arithmetic((DbArithmeticExpression)e, " + ");
                case DbExpressionKind.Minus:
                    return Arithmetic((DbArithmeticExpression)e, " - ");
                case DbExpressionKind.Multiply:
                    return Arithmetic((DbArithmeticExpression)e, " * ");
                case DbExpressionKind.Divide:
                    return Arithmetic((DbArithmeticExpression)e, " / ");
                case DbExpressionKind.Modulo:
                    return Arithmetic((DbArithmeticExpression)e, " % ");
                case DbExpressionKind.UnaryMinus:
                    return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Case:
                    var caseExpression = (DbCaseExpression)e;
                    var sql = new StringBuilder("CASE");
                    for (int i = 0; i < caseExpression.When.Count; i++)
                    {
                        sql.Append(" WHEN ").Append(Scalar(caseExpression.When[i]))
                            .Append(" THEN ").Append(Scalar(caseExpression.Then[i]));
                    }
                    sql.Append(" ELSE ").Append(Scalar(caseExpression.Else)).Append(" END");
                    return sql.ToString();
                case DbExpressionKind.Cast:
                    return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS " + StandInProviderManifest.CastName(e.ResultType) + ")";
                case DbExpressionKind.Function:
                    return Functions.Render((DbFunctionExpression)e, Scalar);
                case DbExpressionKind.Element:
                    Relation element = Relational(((DbElementExpression)e).Argument);
                    if (element.Columns.Count != 1)
                    {
                        throw new NotSupportedException("The SQL Server stand-in can't use a multi-column row as a scalar value.");
                    }
                    var elementSource = new Source(NewAlias("Element"), element);
                    return "(SELECT " + elementSource.Ref(element.Columns[0]) + " FROM " + FromItem(elementSource) + ")";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + AsSelect(Relational(((DbIsEmptyExpression)e).Argument)) + "))";
                default:
                    throw Unsupported(e);
            }
        }

        private string Binary(DbBinaryExpression e, string op)
        {
            return "(" + Scalar(e.Left) + op + Scalar(e.Right) + ")";
        }

        private string Arithmetic(DbArithmeticExpression e, string op)
        {
            return "(" + Scalar(e.Arguments[0]) + op + Scalar(e.Arguments[1]) + ")";
        }

        private string IsNull(DbExpression argument)
        {
            if (IsScalar(argument.ResultType))
            {
                return "(" + Scalar(argument) + " IS NULL)";
            }
            var items = Flatten(argument, string.Empty);
            return items.Count == 0 ? "FALSE" : "(" + string.Join(" AND ", items.Select(i => i.Sql + " IS NULL")) + ")";
        }

        private string Constant(DbConstantExpression constant)
        {
            if (_constantParameters == null)
            {
                return SqlText.Literal(constant.Value, Kind(constant.ResultType));
            }
            string name = "p" + _constantParameters.Count;
            _constantParameters.Add(new ParameterSpec(name, constant.ResultType, constant.Value, true));
            return "@" + name;
        }

        private static string NullOf(TypeUsage type)
        {
            return "CAST(NULL AS " + StandInProviderManifest.CastName(type) + ")";
        }

        private string Member(DbExpression e)
        {
            var names = new List<string>();
            DbExpression root = Unwind(e, names);
            switch (root.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                    Source source = Lookup(((DbVariableReferenceExpression)root).VariableName);
                    string path = string.Join(".", names);
                    Column column = source.Relation.Find(path);
                    if (column == null && path.Length == 0 && source.Relation.Columns.Count == 1)
                    {
                        column = source.Relation.Columns[0];
                    }
                    if (column == null)
                    {
                        throw new InvalidOperationException("The SQL Server stand-in found no column for "
                            + ((DbVariableReferenceExpression)root).VariableName + "." + path + ".");
                    }
                    return source.Ref(column);
                case DbExpressionKind.NewInstance:
                    if (names.Count > 0)
                    {
                        return Scalar(MemberArgument((DbNewInstanceExpression)root, names));
                    }
                    break;
                case DbExpressionKind.Element:
                    Relation element = Relational(((DbElementExpression)root).Argument);
                    Column member = element.Find(string.Join(".", names));
                    if (member != null)
                    {
                        var elementSource = new Source(NewAlias("Element"), element);
                        return "(SELECT " + elementSource.Ref(member) + " FROM " + FromItem(elementSource) + ")";
                    }
                    break;
            }
            throw Unsupported(e);
        }

        // ---- helpers ----

        private Source Bind(DbExpressionBinding binding)
        {
            var source = new Source(NewAlias(binding.VariableName), Relational(binding.Expression));
            Push(binding.VariableName, source);
            return source;
        }

        private void Push(string variable, Source source)
        {
            _scope.Add(new KeyValuePair<string, Source>(variable, source));
        }

        private void Pop(int count)
        {
            _scope.RemoveRange(_scope.Count - count, count);
        }

        private Source Lookup(string variable)
        {
            for (int i = _scope.Count - 1; i >= 0; i--)
            {
                if (_scope[i].Key == variable)
                {
                    return _scope[i].Value;
                }
            }
            throw new InvalidOperationException("The SQL Server stand-in found no binding for variable " + variable + ".");
        }

        private string NewAlias(string name)
        {
            string alias = SqlText.Shorten(name);
            for (int i = 1; !_aliases.Add(alias); i++)
            {
                alias = SqlText.Shorten(name + "_" + i);
            }
            return alias;
        }

        private static string FromItem(Source source)
        {
            string sql = source.Relation.IsTable ? source.Relation.Sql : "(" + source.Relation.Sql + ")";
            return sql + " AS " + SqlText.Quote(source.Alias);
        }

        private static string AsSelect(Relation relation)
        {
            return relation.IsTable ? "SELECT * FROM " + relation.Sql : relation.Sql;
        }

        private static void PassThrough(Select select, Source source, string prefix)
        {
            foreach (Column column in source.Relation.Columns)
            {
                select.Add(JoinPath(prefix, column.Path), source.Ref(column), column.Type);
            }
        }

        private static string JoinPath(string a, string b)
        {
            return a.Length == 0 ? b : b.Length == 0 ? a : a + "." + b;
        }

        private static bool IsScalar(TypeUsage type)
        {
            return type.EdmType is PrimitiveType || type.EdmType is EnumType;
        }

        private static PrimitiveTypeKind? Kind(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType;
            if (primitive != null)
            {
                return primitive.PrimitiveTypeKind;
            }
            var enumType = type.EdmType as EnumType;
            return enumType == null ? (PrimitiveTypeKind?)null : enumType.UnderlyingType.PrimitiveTypeKind;
        }

        private static TypeUsage ElementType(TypeUsage collection)
        {
            return ((CollectionType)collection.EdmType).TypeUsage;
        }

        private static IList<EdmProperty> Members(TypeUsage type)
        {
            var row = type.EdmType as RowType;
            if (row != null)
            {
                return row.Properties;
            }
            var entity = type.EdmType as EntityType;
            if (entity != null)
            {
                return entity.Properties;
            }
            var complex = type.EdmType as ComplexType;
            if (complex != null)
            {
                return complex.Properties;
            }
            throw new NotSupportedException("The SQL Server stand-in can't take apart values of type " + type.EdmType.FullName + ".");
        }

        private static NotSupportedException Unsupported(DbExpression e)
        {
            return new NotSupportedException("The SQL Server stand-in's EF provider does not support the expression " + e.ExpressionKind
                + " (" + e.ResultType.EdmType.FullName + ") here.");
        }

        private sealed class Column
        {
            public Column(string path, string name, TypeUsage type)
            {
                Path = path;
                Name = name;
                Type = type;
            }

            public string Path { get; }

            public string Name { get; }

            public TypeUsage Type { get; }
        }

        private sealed class Relation
        {
            public string Sql;
            public bool IsTable;
            public readonly List<Column> Columns = new List<Column>();

            public Column Find(string path)
            {
                return Columns.FirstOrDefault(c => c.Path == path);
            }
        }

        private sealed class Source
        {
            public Source(string alias, Relation relation)
            {
                Alias = alias;
                Relation = relation;
            }

            public string Alias { get; }

            public Relation Relation { get; }

            /// <summary>"alias"."column", or just "column" for the target of a DML statement.</summary>
            public string Ref(Column column)
            {
                string name = SqlText.Quote(column.Name);
                return Alias == null ? name : SqlText.Quote(Alias) + "." + name;
            }
        }

        private sealed class Item
        {
            public Item(string path, string sql, TypeUsage type)
            {
                Path = path;
                Sql = sql;
                Type = type;
            }

            public string Path { get; }

            public string Sql { get; }

            public TypeUsage Type { get; }
        }

        private sealed class Select
        {
            private readonly List<string> _items = new List<string>();
            private readonly HashSet<string> _names = new HashSet<string>(StringComparer.Ordinal);
            private readonly Relation _output = new Relation();
            private readonly string _from;

            public Select(string from)
            {
                _from = from;
            }

            public bool Distinct;
            public string Where;
            public string GroupBy;
            public string OrderBy;
            public string Offset;
            public string Limit;
            public bool WithTies;

            /// <summary>Adds an output column named after the path's last member, made unique.</summary>
            public void Add(string path, string sql, TypeUsage type, string baseName = null)
            {
                if (baseName == null)
                {
                    baseName = path.Length == 0 ? "C" : path.Substring(path.LastIndexOf('.') + 1);
                }
                string name = SqlText.Shorten(baseName);
                for (int i = 1; !_names.Add(name); i++)
                {
                    name = SqlText.Shorten(baseName + i);
                }
                _items.Add(sql + " AS " + SqlText.Quote(name));
                _output.Columns.Add(new Column(path, name, type));
            }

            public Relation Build()
            {
                var sql = new StringBuilder("SELECT ");
                if (Distinct)
                {
                    sql.Append("DISTINCT ");
                }
                sql.Append(string.Join(", ", _items));
                if (_from != null)
                {
                    sql.Append(" FROM ").Append(_from);
                }
                if (Where != null)
                {
                    sql.Append(" WHERE ").Append(Where);
                }
                if (GroupBy != null)
                {
                    sql.Append(" GROUP BY ").Append(GroupBy);
                }
                if (OrderBy != null)
                {
                    sql.Append(" ORDER BY ").Append(OrderBy);
                }
                if (Offset != null)
                {
                    sql.Append(" OFFSET ").Append(Offset).Append(WithTies ? " ROWS" : string.Empty);
                }
                if (Limit != null)
                {
                    sql.Append(WithTies ? " FETCH FIRST (" + Limit + ") ROWS WITH TIES" : " LIMIT " + Limit);
                }
                _output.Sql = sql.ToString();
                return _output;
            }
        }
    }
}
