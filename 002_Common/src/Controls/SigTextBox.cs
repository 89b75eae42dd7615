/*
 * A TextBox that either limits typed input to numbers or keeps a fixed text prefix, configured
 * through designer properties. Setting sign, number type, range, zero removal or decimal places
 * switches the box to number mode, while a non-blank Prefix switches it to character mode and
 * clears the range, so the last property set can override earlier ones. OnKeyPress drops unwanted
 * keys, and OnTextChanged checks each change against the pattern from GetRegex and reverts a
 * mismatch to the last accepted text. OnLeave then fills, reports or tidies the final text with
 * the StringTools helpers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using System.ComponentModel;


namespace Public.Controls
{
	/// <summary>
	/// Alias members share the value of the member they name, so for example Yes equals number and
	/// Character equals character.
	/// </summary>
	public enum InputSelection { none, number, character,
		None = none, No = none, Number = number, Numbers = number, Num = number, OnlyNum = number, OnlyNumeric = number, Yes = number, Character = character };
	public enum SymbolSelect { none, negative, positive,
		None = none, Any = none, All = none, Both_symbol = none, Select = none, Symbol = none, StandardSymbol = none,
		Positive = positive, OnlyPositive = positive, OnlyAffirm = positive, Plus = positive };
	/// <summary>
	/// Only doubles and none select the decimal patterns in GetRegex; integer selects the patterns
	/// without a dot.
	/// </summary>
	public enum NumberType { none, integer, doubles,
		None = none, Int = integer, Integer = integer, PositiveInt = integer, Double = doubles, Decimal = doubles, Float = doubles, YES = doubles };

	public class SigTextBox : TextBox
	{
		#region  字段定义	

        /// <summary>
        /// Decimal pattern: an optional leading sign or digit, then digits, at most one dot, then
        /// digits. Empty text also matches, so clearing the box is accepted. For example "-12.5"
        /// and "3." match, while "1.2.3" and "1-2" do not.
        /// </summary>
        private string regex = @"^(\+|\-|\d){0,1}\d*\.{0,1}\d*$";
        private string regexint = @"^(\+|\-|\d){0,1}\d*\d*$";
        /// <summary>
        /// Same as the decimal pattern without the minus sign, so "+4.2" matches and "-4.2" does
        /// not.
        /// </summary>
        private string regexpositive = @"^(\+|\d){0,1}\d*\.{0,1}\d*$";
        private string regexintpositive = @"^(\+|\d){0,1}\d*\d*$";
        /// <summary>
        /// Negative patterns require a leading minus; the integer form on the next line also
        /// forbids a dot.
        /// </summary>
        private string regexnegative = @"^\-\d*\.{0,1}\d*$";   
        private string regexintnegative = @"^\-\d*\d*$";       
        
        //操作记录，用于处理数值框内文字的改变
		private int start;
		/// <summary>
		/// Last text that matched the active pattern; a rejected change is reverted to this value.
		/// </summary>
		private string oldText ="";
		/// <summary>
		/// When hasHandled is false, the previous change was reverted, so the next accepted change
		/// restores the caret to start instead of recording it; prefixHandled plays the same role
		/// for the prefix repair.
		/// </summary>
		private bool hasHandled = true;
        private bool prefixHandled = true;
        //变量记录，用于记录进入控件前的数值，即oldvalue
        private string oldValue = "0";
        
        //存储最大数值和最小数值的对象
        private MostValue mostValue = new MostValue(0,0);
        //是否可以为空
        private bool isEmpty = true;  
        //有效数
        private int efficacious =-1;
        //是否为整型，整型包括负数和正数
        private NumberType isInt;
        //是否可以当离开时为空置时初始化为原来值
        private bool isRecord;
        
        //判断是“+”和“-”是否能够输入的选项
        private bool isInputPlus;
        /// <summary>
        /// Minus is allowed by default, while isInputPlus starts false, so plus is not.
        /// </summary>
        private bool isInputMinus=true;
        //是否清除无用的零，主要应用在文件加载方面
        private bool isRemoveZero;        
        //是否符号值，包括正值，负值
        private SymbolSelect isPositive;
        //前缀
        private string prefix;
        //是否为字符
        private InputSelection isNumber;
        //判断前处理是否为数字
        private bool textFlag=false;
		#endregion

		#region  属性定义
        public string OldValue
        {
            get { return oldValue; }
        }

        [Description("是否只输入数字"),Category("数据设置")]
		public InputSelection IsNumber
		{
			get { return this.isNumber; }
			set 
			{ 
				this.isNumber = value; 
				// Switching to none clears the sign, number type, range and zero removal, which
				// only apply to numbers, and gives the input method editor back its normal
				// behaviour.
				if(this.isNumber == InputSelection.none)
				{
					isPositive = SymbolSelect.none;
					isInt = NumberType.none;
					mostValue.Maximum =0;
					mostValue.Minimal=0;
                    this.ImeMode = ImeMode.NoControl;
                    isRemoveZero = false;
				}
                else
                {
                    // Number and character modes both disable the input method editor and empty
                    // the prefix; Prefix relies on this and stores its value again after switching
                    // mode.
                    this.ImeMode = ImeMode.Disable;
                    prefix = "";
                }

            }
		}
		
		[Description("是正数还是负数"),DefaultValue("none"),Category("数据设置")]
		public SymbolSelect IsPositive
		{
			get { return this.isPositive; }
			set 
			{ 
				this.isPositive = value;
				// Any sign other than none forces number mode, which also empties the prefix.
				if(this.isPositive != SymbolSelect.none)
				{
					this.IsNumber = InputSelection.number;
				}
			}
		}
		[Description("是整型还是小数"),DefaultValue("none"),Category("数据设置")]
		public NumberType IsInt
		{
			get { return this.isInt; }
			set 
			{ 
				this.isInt = value; 
				if(this.isInt != NumberType.none)
				{
					this.IsNumber = InputSelection.number;
				}
				// Decimal places only apply to doubles, so any other type resets Efficacious to
				// -1, which means OnLeave does no rounding.
				if(isInt!=NumberType.doubles)
					this.efficacious = -1;
			}
		}
		
		[Description("设置最小值-最大值"),
		RefreshProperties(RefreshProperties.All),Category("数据设置")]
		public MostValue MostValue
		{
			get { return this.mostValue; }
			set 
			{
				this.mostValue = value;
				// A range of 0 to 0 means no range, and MostValueCheck skips it; any other range
				// forces number mode and empties the prefix.
				if(mostValue.Maximum!= 0  ||  mostValue.Minimal!=0)
				{
					this.prefix = "";
					this.IsNumber = InputSelection.number;
				}					
				
			}
		}

		[Description("设置前缀"),
		RefreshProperties(RefreshProperties.All),Category("数据设置")]
		public string Prefix
		{
			get { return this.prefix; }
			set 
			{
				this.prefix = value;
                if (prefix != null && prefix.Trim() != "")
                {
                    // Setting character mode runs IsNumber's else branch, which empties prefix, so
                    // the value is stored again on the next line. The range is then cleared and
                    // the text reset to just the prefix.
                    IsNumber = InputSelection.character;
                    this.prefix = value;
                    mostValue.Maximum = 0;
                    mostValue.Minimal = 0;
                    this.Text = prefix;
                }

			}
		}
		[Description("是否可为空"),Category("数据设置")]
		public bool IsEmpty
		{
			get { return this.isEmpty; }
			set { this.isEmpty = value; }
		}
		[Description("是否自动清除多余的0，只在设置为数字时有效"),Category("数据设置")]
		public bool IsRemoveZero
		{
			get { return this.isRemoveZero; }
			set 
			{
				this.isRemoveZero = value;
				if(this.isRemoveZero && IsNumber != InputSelection.number)
				{
					this.IsNumber = InputSelection.number ;
				}
			}
		}
		
		[Description("设置小数点后的位数，只在设置为double时有效"),Category("数据设置")]
		public int Efficacious
		{
			get{ return this.efficacious;}
			set
			{
				efficacious = value;
				// A non-negative place count forces the type to doubles, which in turn forces
				// number mode.
				if(efficacious >= 0 && isInt != NumberType.doubles)
				{
					this.IsInt = NumberType.doubles;
				}
			}
		}
		

		[Description("检查在光标离开后，如果内容为空，是否恢复原来内容"),Category("数据设置")]
		public bool IsRecord
		{
			get { return this.isRecord; }
			set { this.isRecord = value; }
		}
        [Description("是否可以输入算术符号'+'"), Category("数据设置")]
        public bool IsInputPlus
        {
            get { return this.isInputPlus; }
            set { this.isInputPlus = value; }
        }

        [Description("是否可以输入算术符号'-'"), Category("数据设置")]
        public bool IsInputMinus
        {
            get { return this.isInputMinus; }
            set { this.isInputMinus = value; }
        }
		#endregion





		#region 事件重载
        // The control is receiving focus.
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Save the current text in case validation fails.
            oldValue = this.Text;
        }

		// The focus has left the control.
		protected override void OnLeave(EventArgs e)
		{
			// With IsRecord on, blank text gets back the value saved in OnGotFocus, and IsEmpty is
			// not checked.
			if(isRecord)
			{
			    if(this.Text.Trim()=="")
			    {
				    this.Text = oldValue;
			    }				
			}
			else if(!this.IsEmpty)
			{
				if(this.Text.Trim() =="")
				{
					MessageBox.Show("参数不能为空", "提示", MessageBoxButtons.OK
					, MessageBoxIcon.Asterisk );
					this.Focus();
				}
			}
			// Use the helper function to validate.
			if(this.IsNumber== InputSelection.number && this.Text.Trim()!="")
			{
			    // A lone sign or dot is not a number, so it is cleared and focus is requested
			    // again.
			    if(Text.Length==1)
			    {
			 	    if(this.Text=="+" ||this.Text=="-"||this.Text==".")
			 	    {
				 	    this.Text ="";
				 	    this.Focus();
			 	    }
			    }
                // Round-trips the text through double, so "1.500" becomes "1.5" and "007" becomes
                // "7".
                if (isRemoveZero)
                {
                    this.Text = StringTools.RemoveZero(this.Text);//除去无效的0
                }
                // With Efficacious 2, "3.14159" becomes "3.14".
                if (isInt == NumberType.doubles && efficacious >= 0)
                {
                	this.Text = StringTools.CutOffEfficacious(this.Text,efficacious);//去除多出的小数位
                }
             }

			// Be sure to call base.OnLeave 
			// at the end to raise the Leave event.
			base.OnLeave(e);
		}


		/// <summary>
		/// textFlag is raised for every rejected key, so the next OnTextChanged call returns early
		/// once and clears it.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Be sure to call base.OnKeyPress so that TextBox raises 
			// the KeyPress event.
			this.textFlag = false;//默认为不是输入文字
			// IsAlphabet is true for anything but a digit, '+', '-', '.', backspace or carriage
			// return, so in number mode letters and other symbols are dropped.
			if(this.IsNumber == InputSelection.number )
			{
				//如果是输入数字就一定不能是英文
				if(StringTools.IsAlphabet(e.KeyChar))
				{
					this.textFlag = true;//是输入数字
					e.Handled = true;//终止该文本框的事件处理
				}
				//此种情况是在文本框中已有点的话，则不能再输入点符号
                if (e.KeyChar == '.' && this.Text.Contains("."))
                {
                    //正常再次输入点也不会出现，主要为后面的代码做铺垫
                    this.textFlag = true;
                    e.Handled = true;//终止该文本框的事件处理
                }
			}
			//如果不允许加法的话，则不能输入加法符号
            if (!this.isInputPlus)
            {
                // When plus is allowed, a second plus is still rejected once the text contains
                // one; minus follows the same two rules below.
                if (e.KeyChar == '+')
                {
                    this.textFlag = true;
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '+' && this.Text.Contains("+"))//已经有了加法运算时
            {
                //正常是不能输入的，主要为后面代码作铺垫
                this.textFlag = true;
                e.Handled = true;
            }
            if (!this.isInputMinus)//不允许输入减法运算
            {

                if (e.KeyChar == '-')
                {
                    this.textFlag = true;
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '-' && this.Text.Contains("-"))//已经已经输入减法运算
            {
                this.textFlag = true;
                e.Handled = true;
            }
			
			// base.OnKeyPress runs for rejected keys too, so subscribers see the event with
			// Handled already true.
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (this.textFlag == true)//如果已经检测是输入的不是文章
			{
				this.textFlag = false;//那么复位该变量
				return;
			}
			else if (this.IsNumber == InputSelection.number && this.Text != null )
			{
				// In number mode, the base event and the pattern check run only when the trimmed
				// text parses as a double within ±int.MaxValue. Empty text or a lone "-" fails
				// conversion and returns here.
				double d;//为了判断输入的数字是不是超过int型，如果超过就返回不执行
				try
				{
					d = Convert.ToDouble(this.Text.Trim());
					if (d > int.MaxValue || d < -int.MaxValue)
						return;
				}
				catch(Exception)
				{
					return; 
				}
			}
			// Be sure to call base.OnTextChanged so that
			// Windows Forms raises the TextChanged event.
			base.OnTextChanged(e);
			//当输入数字时
			if(this.isNumber == InputSelection.number && Text != null)
			{
                if (this.GetRegex().IsMatch(this.Text))
				{
					// An accepted change records the text and, unless the previous change was
					// reverted, the caret position.
					oldText = this.Text;
					if(this.hasHandled)
					{
						this.start = this.SelectionStart;
					}
					else
					{
						this.SelectionStart = this.start;
					}
					this.hasHandled = true;

				}
				else
				{
                        // Assigning Text re-enters this method before hasHandled is cleared, so
                        // the cleared flag only affects the next accepted change, which puts the
                        // caret back at start.
                        this.Text = oldText;
                        this.hasHandled = false;
				}
                // Range colouring runs after every number-mode change that got past the parse
                // check, including reverted ones.
                this.MostValueCheck();
			}
			else if( this.isNumber != InputSelection.number && Text != null)
			{
                // Prefix repair runs only when the text is longer than the prefix; a null prefix
                // skips it.
                if (Text != null && prefix != null && Text.Length > prefix.Length)
                {
                    if (this.Text.Substring(0, prefix.Length) != prefix)
                    {
                        // Assigning Text two lines below re-enters this method. prefixHandled
                        // stops the caret from being recorded again during that nested call, and
                        // the nested call, finding the prefix in place, sets the flag back to
                        // true.
                        if (prefixHandled)
                        {
                            this.start = this.SelectionStart;
                            this.prefixHandled = false;
                        }
                        this.Text = prefix + this.Text;
                        this.SelectionStart = start+prefix.Length;
                    }
                    else
                        this.prefixHandled = true;
                }
			}
		}
		
        #endregion

		/// <summary>
		/// Picks one of six patterns from isInt and isPositive: none and doubles share the decimal
		/// patterns, and integer uses the ones without a dot. A new Regex is built on each call.
		/// </summary>
		private Regex GetRegex()
		{
			Regex re = null;
			//以下要利用正规表达式，需要了解regex表达式的知识才能知道其含义
			if(this.isInt == NumberType.doubles || this.isInt == NumberType.none)
			{
				if(this.isPositive == SymbolSelect.positive)
				{
					re = new Regex(this.regexpositive);
				}
				else if(SymbolSelect.negative == this.isPositive)
				{
					re = new Regex(this.regexnegative);
				}
				else if(this.isPositive == SymbolSelect.none)
				{
					re = new Regex(this.regex);
				}
			}
			else if(isInt == NumberType.integer)
			{
				if(this.isPositive == SymbolSelect.positive)
				{
					re = new Regex(this.regexintpositive);
				}
				else if(SymbolSelect.negative == this.isPositive)
				{
					re = new Regex(this.regexintnegative);
				}
				else if(this.isPositive == SymbolSelect.none)
				{
					re = new Regex(this.regexint);
				}
			}		
			return re;
		}

		/// <summary>
		/// Colours the text red when its value is outside Minimal..Maximum and black otherwise;
		/// with range 0 to 100, "150" turns red and "50" black. Text that fails to parse keeps its
		/// current colour.
		/// </summary>
		private void MostValueCheck()
		{
            if (this.mostValue.Maximum != 0 || this.mostValue.Minimal != 0)
			{
				try
				{
					double ds = Convert.ToDouble(this.Text.Trim());
					if(ds > this.mostValue.Maximum || ds < this.mostValue.Minimal)
					{
						this.ForeColor = Color.Red;
					}
					else
					{
						this.ForeColor = Color.Black;
					}
				}
				catch(Exception)
				{
					//出问题了就不自动退出输入
				}
			}
		}


	}
}
