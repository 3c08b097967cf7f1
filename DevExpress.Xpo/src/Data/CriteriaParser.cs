/*
 * Turns criteria text into a CriteriaOperator tree by recursive descent. Next is the tokenizer: it
 * advances pos and leaves the current token in token, and tokenIsString marks quoted literals so
 * that a string such as 'and' is never read as a keyword. The Parse methods call one another from
 * loosest to tightest binding (Or, And, Not, comparison, additive, multiplicative, unary minus,
 * primary), and each consumes the tokens it understands and leaves the next one in place. Each ?
 * takes the next parameter in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DevExpress.Data.Filtering.Exceptions;

namespace DevExpress.Data.Filtering {
	// Reads the criteria language: properties, ? parameters, literals, comparisons, Like, Is [Not] Null, In, Between, And/Or/Not, arithmetic, functions.
	class CriteriaParser {
		/// <summary>
		/// Parse reads on from pos, so a second call on the same instance starts at the end of the
		/// text and yields null.
		/// </summary>
		readonly string text;
		readonly object[] parameters;
		int pos, paramIndex;
		string token;
		bool tokenIsString;

		public CriteriaParser(string text, object[] parameters) {
			this.text = text ?? string.Empty;
			this.parameters = parameters ?? new object[0];
		}
		public CriteriaOperator Parse() {
			Next();
			// Empty or whitespace-only text gives null rather than an error.
			if(token == null) return null;
			CriteriaOperator result = ParseOr();
			// Leftover tokens mean the text did not form one expression, e.g. "A = 1 B".
			if(token != null) throw Error();
			return result;
		}
		Exception Error() {
			return new CriteriaParserException(string.Format(CultureInfo.InvariantCulture, "Syntax error at position {0} in '{1}'", pos, text));
		}
		bool Is(string word) {
			// Keywords match ignoring case and never match a quoted string.
			return token != null && !tokenIsString && string.Equals(token, word, StringComparison.OrdinalIgnoreCase);
		}
		void Expect(string word) {
			if(!Is(word)) throw Error();
			Next();
		}
		void Next() {
			tokenIsString = false;
			while(pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
			if(pos >= text.Length) { token = null; return; }
			char c = text[pos];
			int start = pos;
			if(c == '\'') {
				StringBuilder sb = new StringBuilder();
				pos++;
				while(true) {
					if(pos >= text.Length) throw Error();
					if(text[pos] == '\'') {
						// Inside quotes a doubled quote stands for one quote, so 'it''s' yields
						// it's; an unterminated string throws.
						if(pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; }
						pos++;
						break;
					}
					sb.Append(text[pos++]);
				}
				token = sb.ToString();
				tokenIsString = true;
				return;
			}
			if(c == '[') {
				int end = text.IndexOf(']', pos);
				if(end < 0) throw Error();
				// Bracketed names keep their brackets in the token until ParsePrimary strips them,
				// so [Order Date] may contain spaces.
				token = text.Substring(pos, end - pos + 1);
				pos = end + 1;
				return;
			}
			if(c == '#') {
				int end = text.IndexOf('#', pos + 1);
				if(end < 0) throw Error();
				// Dates keep their # marks in the token; ParsePrimary parses them with the
				// invariant culture.
				token = text.Substring(pos, end - pos + 1);
				pos = end + 1;
				return;
			}
			if(char.IsLetter(c) || c == '_' || c == '^') {
				while(pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.' || text[pos] == '^')) pos++;
				token = text.Substring(start, pos - start);
				return;
			}
			if(char.IsDigit(c)) {
				while(pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
				if(pos < text.Length && "mMfFdDlL".IndexOf(text[pos]) >= 0) pos++;
				token = text.Substring(start, pos - start);
				return;
			}
			// Two-character operators are tried before single characters so that <= is not split
			// into < and =.
			string two = pos + 1 < text.Length ? text.Substring(pos, 2) : null;
			if(two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||") {
				pos += 2;
				token = two;
				return;
			}
			if("=<>!()?,+-*/%".IndexOf(c) >= 0) {
				pos++;
				token = c.ToString();
				return;
			}
			throw Error();
		}
		CriteriaOperator ParseOr() {
			CriteriaOperator left = ParseAnd();
			// Or binds looser than And, so "A or B and C" groups as A or (B and C).
			while(Is("or") || Is("||")) {
				Next();
				left = GroupOperator.Combine(GroupOperatorType.Or, left, ParseAnd());
			}
			return left;
		}
		CriteriaOperator ParseAnd() {
			CriteriaOperator left = ParseNot();
			while(Is("and") || Is("&&")) {
				Next();
				left = GroupOperator.Combine(GroupOperatorType.And, left, ParseNot());
			}
			return left;
		}
		CriteriaOperator ParseNot() {
			if(Is("not") || Is("!")) {
				Next();
				// Not recurses into itself and then takes a whole comparison, so "not A = 1"
				// negates A = 1.
				return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
			}
			return ParseComparison();
		}
		static readonly Dictionary<string, BinaryOperatorType> comparisons = new Dictionary<string, BinaryOperatorType> {
			{ "=", BinaryOperatorType.Equal }, { "==", BinaryOperatorType.Equal }, { "!=", BinaryOperatorType.NotEqual }, { "<>", BinaryOperatorType.NotEqual },
			{ "<", BinaryOperatorType.Less }, { ">", BinaryOperatorType.Greater }, { "<=", BinaryOperatorType.LessOrEqual }, { ">=", BinaryOperatorType.GreaterOrEqual },
		};
		CriteriaOperator ParseComparison() {
			CriteriaOperator left = ParseAdditive();
			BinaryOperatorType type;
			// Only one comparison is taken per level, so in "A < B < C" the second < is left over
			// and causes an error.
			if(token != null && !tokenIsString && comparisons.TryGetValue(token, out type)) {
				Next();
				return new BinaryOperator(left, ParseAdditive(), type);
			}
			if(Is("like")) {
				Next();
				return new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
			}
			if(Is("is")) {
				Next();
				bool not = Is("not");
				if(not) Next();
				Expect("null");
				CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
				// Is Not Null is built as Not over IsNull.
				return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
			}
			if(Is("in")) {
				Next();
				return new InOperator(left, ParseArguments());
			}
			if(Is("between")) {
				Next();
				List<CriteriaOperator> args = ParseArguments();
				// Between takes its bounds in parentheses, e.g. Age Between(18, 65); any other
				// count of arguments is an error.
				if(args.Count != 2) throw Error();
				return new BetweenOperator(left, args[0], args[1]);
			}
			return left;
		}
		List<CriteriaOperator> ParseArguments() {
			Expect("(");
			List<CriteriaOperator> result = new List<CriteriaOperator>();
			// An empty list, (), is allowed and gives no arguments.
			if(Is(")")) { Next(); return result; }
			while(true) {
				result.Add(ParseOr());
				if(Is(")")) { Next(); return result; }
				Expect(",");
			}
		}
		CriteriaOperator ParseAdditive() {
			CriteriaOperator left = ParseMultiplicative();
			while(Is("+") || Is("-")) {
				BinaryOperatorType type = Is("+") ? BinaryOperatorType.Plus : BinaryOperatorType.Minus;
				Next();
				// The loops build left-associative trees, so 10 - 3 - 2 is (10 - 3) - 2, which is
				// 5.
				left = new BinaryOperator(left, ParseMultiplicative(), type);
			}
			return left;
		}
		CriteriaOperator ParseMultiplicative() {
			CriteriaOperator left = ParseUnary();
			while(Is("*") || Is("/") || Is("%")) {
				BinaryOperatorType type = Is("*") ? BinaryOperatorType.Multiply : Is("/") ? BinaryOperatorType.Divide : BinaryOperatorType.Modulo;
				Next();
				left = new BinaryOperator(left, ParseUnary(), type);
			}
			return left;
		}
		CriteriaOperator ParseUnary() {
			// Minus is the only unary sign accepted.
			if(Is("-")) {
				Next();
				return new UnaryOperator(UnaryOperatorType.Minus, ParseUnary());
			}
			return ParsePrimary();
		}
		CriteriaOperator ParsePrimary() {
			if(token == null) throw Error();
			string t = token;
			if(tokenIsString) {
				Next();
				return new OperandValue(t);
			}
			if(t == "(") {
				Next();
				CriteriaOperator inner = ParseOr();
				Expect(")");
				return inner;
			}
			if(t == "?") {
				// Running out of parameters throws a CriteriaParserException rather than a syntax
				// error.
				if(paramIndex >= parameters.Length) throw new CriteriaParserException("Not enough parameters for '" + text + "'");
				Next();
				return new OperandValue(parameters[paramIndex++]);
			}
			if(t[0] == '#') {
				Next();
				return new OperandValue(DateTime.Parse(t.Trim('#'), CultureInfo.InvariantCulture));
			}
			if(char.IsDigit(t[0])) {
				Next();
				return new OperandValue(ParseNumber(t));
			}
			if(t[0] == '[') {
				Next();
				return new OperandProperty(t.Substring(1, t.Length - 2));
			}
			if(char.IsLetter(t[0]) || t[0] == '_' || t[0] == '^') {
				if(Is("null")) { Next(); return new OperandValue(null); }
				if(Is("true")) { Next(); return new OperandValue(true); }
				if(Is("false")) { Next(); return new OperandValue(false); }
				// A keyword in operand position is an error.
				if(Is("and") || Is("or") || Is("not") || Is("is") || Is("like") || Is("in") || Is("between")) throw Error();
				Next();
				FunctionOperatorType function;
				// A name is a function only when ( follows and it names a FunctionOperatorType,
				// ignoring case, so Upper(Name) calls Upper while Name alone reads a property.
				if(Is("(") && Enum.TryParse(t, true, out function))
					return new FunctionOperator(function, ParseArguments());
				return new OperandProperty(t);
			}
			throw Error();
		}
		object ParseNumber(string t) {
			char suffix = char.ToLowerInvariant(t[t.Length - 1]);
			string digits = char.IsLetter(suffix) ? t.Substring(0, t.Length - 1) : t;
			try {
				switch(suffix) {
					case 'm': return decimal.Parse(digits, CultureInfo.InvariantCulture);
					case 'f': return float.Parse(digits, CultureInfo.InvariantCulture);
					case 'd': return double.Parse(digits, CultureInfo.InvariantCulture);
					case 'l': return long.Parse(digits, CultureInfo.InvariantCulture);
				}
				if(digits.Contains(".")) return double.Parse(digits, CultureInfo.InvariantCulture);
				long value = long.Parse(digits, CultureInfo.InvariantCulture);
				// Unsuffixed integers become int when they fit and long otherwise, and any dotted
				// number is double: 5 is int, 3000000000 is long and 1.5 is double.
				return value <= int.MaxValue ? (object)(int)value : value;
			}
			catch(FormatException) {
				// Malformed digits come out as a syntax error instead of a FormatException.
				throw Error();
			}
		}
	}
}
