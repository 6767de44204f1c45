// Stand-in for linqtotwitter (not served here): reads the equality tests of a query's where clause.
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LinqToTwitter.Common
{
    internal static class WhereClause
    {
        /// <summary>
        /// The member name and value of each "member == value" test joined by &&.
        /// </summary>
        public static Dictionary<string, object> Read(Expression expression)
        {
            var found = new Dictionary<string, object>();
            Collect(expression, found);
            return found;
        }

        static void Collect(Expression expression, Dictionary<string, object> found)
        {
            switch (expression)
            {
                case MethodCallExpression call:
                    foreach (var argument in call.Arguments)
                        Collect(argument, found);
                    break;
                case UnaryExpression unary:
                    Collect(unary.Operand, found);
                    break;
                case LambdaExpression lambda:
                    Collect(lambda.Body, found);
                    break;
                case BinaryExpression binary when binary.NodeType == ExpressionType.AndAlso:
                    Collect(binary.Left, found);
                    Collect(binary.Right, found);
                    break;
                case BinaryExpression binary when binary.NodeType == ExpressionType.Equal:
                    var member = Strip(binary.Left) as MemberExpression ?? Strip(binary.Right) as MemberExpression;
                    var value = member == Strip(binary.Left) ? binary.Right : binary.Left;
                    if (member != null)
                        found[member.Member.Name] = Expression.Lambda(value).Compile().DynamicInvoke();
                    break;
            }
        }

        static Expression Strip(Expression expression)
        {
            return expression is UnaryExpression unary && unary.NodeType == ExpressionType.Convert ? unary.Operand : expression;
        }
    }
}
