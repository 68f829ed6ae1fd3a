using System;

namespace Quasatix
{
	/// <summary>
	/// Generates a five digit registration code from a device id.  The RPN expression
	/// is evaluated once for each character of the id, with "i" the character index,
	/// "c" the character code and "key" the result of the previous step.
	/// </summary>

	public class DynaReg {
		/// <summary>
		/// Operators pop the top value into a and the next into b, so "10 3 -" gives 3 - 10 = -7.
		/// The arithmetic is unchecked and wraps on overflow.
		/// </summary>
		public static string GenCode(string DeviceID, string RpnString) {
			string rpn;
			int rpnpos;
			int[] stack = new int[100]; 
			int stackpos=0;
			int c, j;
			int key = 0;
			// Ids longer than 10 characters keep their first and last five, so a 14-character id
			// is read as 10.
			if (DeviceID.Length > 10) {
				DeviceID = DeviceID.Substring(0,5) + DeviceID.Substring(DeviceID.Length-5);
			}
			for (j=0; j < DeviceID.Length; j++) {
				c = (int) DeviceID[j];
				// The expression is parsed again for each character. The trailing space makes the
				// last token end like the others.
				rpn = RpnString.Trim() + " ";
				rpnpos = rpn.IndexOf(" ");
				if (rpnpos < 0) rpnpos=rpn.Length;

				while (rpn.Length > 0) {
					int a, b;
					int res;
					string op = rpn.Substring(0,rpnpos);
					rpn = rpn.Substring(rpnpos+1);
					res=0;

					// The commas around op make only whole tokens match, so "&" is not found
					// inside "&&".
					if(",+,-,*,/,%,^,==,!=,>=,<=,&&,||,&,|,<<,>>,".IndexOf("," + op + ",")>=0) {
						a = stack[--stackpos];
						b = stack[--stackpos];
						if (op.Equals("+")) res=a+b;
						else if(op.Equals("-")) res=a-b;
						else if(op.Equals("*")) res=a*b;
						else if(op.Equals("/")) res=a/b;
						else if(op.Equals("%")) res=a%b;
						else if(op.Equals("^")) res=(int) Math.Pow(a,b);
						else if(op.Equals("==")) res=(a==b?1:0);
						else if(op.Equals("!=")) res=((a!=b)?1:0);
						else if(op.Equals(">=")) res=((a>=b)?1:0);
						else if(op.Equals("<=")) res=((a<=b)?1:0);
						else if(op.Equals("&&")) res=((a!=0 && b!=0)?1:0);
						else if(op.Equals("||")) res=((a!=0 || b!=0)?1:0);
						else if(op.Equals("&")) res=(a&b);
						else if(op.Equals("|")) res=(a|b);
						else if(op.Equals("<<")) res=(a<<b);
						else if(op.Equals(">>")) res=(a>>b);
						stack[stackpos++] = res;
					} else if(",!,~,".IndexOf("," + op + ",")>=0) {
						a = stack[--stackpos];
						if (op.Equals("!")) res=(a!=0?0:1);
						else if(op.Equals("~")) res=(~a);
						stack[stackpos++] = res;
					} else {
						if (op.Equals("i")) {
							res = j;
						} else if (op.Equals("c")) {
							res = c;
						} else if (op.Equals("key")) {
							res = key;
						} else {
							try {
								res=int.Parse(op);
							} catch(Exception ) {
								// An unreadable token returns "0", which is one digit, not five.
								return "0";
							}
						}
						stack[stackpos++] = res;
					}
					rpnpos = rpn.IndexOf(" ");
					if (rpnpos < 0) rpnpos = rpn.Length;
				}
				// Each pass must leave its result on top. stackpos is not reset between
				// characters, and the stack holds 100 values.
				key = stack[--stackpos];
			}

			/* Keep it in five digits */
            
			key = key & 0xFFFF;
			// After masking, key is 0 to 65535, so padding always gives exactly five digits: 42
			// becomes "00042".
			string regstr=key.ToString();
			while (regstr.Length < 5) regstr="0"+regstr;
			return regstr;
		}
	}
}
