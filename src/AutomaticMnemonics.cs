using System;
using System.Windows.Forms;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// The class encapsulates the functions necessary to assign 
	/// mnemonics to the labels of the classes in a MetadataCollection.
	/// mnemonics are the character  in a label preceeded by 
	/// an ampersand (&)
	/// </summary>
	public class AutomaticMnemonics
	{
        private char[] ArrayOfNumbers = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
		#region Const
		public const string MnemonicDesignator = "&";
		public const string MnemonicDesignatorEscape = "&&";
        private const double UnReusableMenomicsFactor = 0.25;

		private const string Vowels = "aeiou";

		private const string NoLabel = "TechConsole.NoLabel";
		#endregion

		#region Fields
		private IgnoreCaseCharDictionary _reusableMnemonicsCounts; 
		private IgnoreCaseCharDictionary _unreusableMnemonics; 
		
		private MetadataCollection _metadataCollection;
		private IgnoreCaseCharDictionary _initialUnreusableMnemonics;


		#endregion

		#region Properties
		public IgnoreCaseCharDictionary ReusableMnemonicsCounts
		{
			get
			{
				return _reusableMnemonicsCounts;
			}
		}
		public IgnoreCaseCharDictionary UnreusableMnemonics
		{
			get
			{
				return _unreusableMnemonics;
			}
		}
		
		private MetadataCollection MetadataCollection
		{
			get
			{
				return _metadataCollection;
			}
			set
			{
				_metadataCollection = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for Automatic mnemonics
		/// </summary>
		/// <param name="metadataCollection">The MetadataCollection
		///					that is actually assigning the mnemonics</param>
		public AutomaticMnemonics(MetadataCollection metadataCollection) : this(metadataCollection, null)
		{
		}

        /// <summary>
        /// Constructor for Automatic mnemonics
        /// </summary>
        /// <param name="metadataCollection">The MetadataCollection
        ///					that is actually assigning the mnemonics</param>
        /// <param name="unreusableMnemonics">A list of previously assigned,
        ///						unreuseable mnemonics</param>
        public AutomaticMnemonics(MetadataCollection metadataCollection, IgnoreCaseCharDictionary unreusableMnemonics)
		{
			MetadataCollection = metadataCollection;
			_initialUnreusableMnemonics = unreusableMnemonics;
            ResetCollections(unreusableMnemonics);
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Resets the collections and then assigns the mnemonics, 
		/// Unique first( those that cannot be changed) and then
		/// Reusable.  
		/// </summary>
		public void AutomaticallyAssignMnemonics()
		{
			ResetCollections(_initialUnreusableMnemonics);

			AutomaticallyAssignUniqueMnemonics();
			AutomaticallyAssignReusableMnemonics(UnreusableMnemonics);
		}

		/// <summary>
		/// Loops through all metadata components and  for
		/// those that implement IReusableMnemonicsCapable, the
		/// function assigns a  mnemonic to the label.
		/// </summary>
		public void AutomaticallyAssignReusableMnemonics(IgnoreCaseCharDictionary unreusableMnemonics)
		{	
		
			foreach(Metadata metadata in MetadataCollection)
			{
				IReusableMnemonicsCapable component = metadata.ThisComponent as IReusableMnemonicsCapable;
				if(component != null && component.AllowDynamicAccelerator == true)
				{ 
					component.Label = ProcessReusableMnemonic(component.Label, unreusableMnemonics); 
				}

				 IMetadataContainable containerComponent = metadata.ThisComponent as IMetadataContainable;
				
				if( containerComponent != null)
				{
					containerComponent.AutomaticallyAssignReusableMnemonics(this);
				}		
			}
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Resets the Collections back to empty dictionaries, not null
		/// </summary>
		private void ResetCollections(IgnoreCaseCharDictionary unreusableMnemonics)
		{
			if(_reusableMnemonicsCounts != null)
			{
				_reusableMnemonicsCounts.Clear();
                _reusableMnemonicsCounts = null;
			}
			if(_unreusableMnemonics != null && _unreusableMnemonics != unreusableMnemonics)
			{
				_unreusableMnemonics.Clear();
                _unreusableMnemonics = null;
			}
			_reusableMnemonicsCounts = new IgnoreCaseCharDictionary(MetadataCollection.Count);

            if (unreusableMnemonics != null)
                _unreusableMnemonics = unreusableMnemonics;
            else
                _unreusableMnemonics = new IgnoreCaseCharDictionary((int)Math.Ceiling(MetadataCollection.Count * UnReusableMenomicsFactor));


               
		}

		/// <summary>
		/// Loops through all metadata components and assigns the mnemonics
		/// that cannot be changed because they are already being used.
		/// 
		/// </summary>
		private void AutomaticallyAssignUniqueMnemonics()
		{
			foreach(Metadata metadata in MetadataCollection)
			{
				if(metadata.ThisComponent is DialogButtonBar)
				{
					AutomaticallyAssignUniqueMnemonics(metadata);
					break;
				}
				
			}
			foreach(Metadata metadata in MetadataCollection)
			{
				
				if(metadata.ThisComponent is BrariVanMenuStrip)
				{
                    ProcessMenuStripItemsMnemonics(((BrariVanMenuStrip)metadata.ThisComponent).Items);
				}
                else if (metadata.ThisComponent is BrariVanToolStrip)
                {
                    ProcessToolStripItemsMnemonics(((BrariVanToolStrip)metadata.ThisComponent).Items);
                }
				else
				{
					AutomaticallyAssignUniqueMnemonics(metadata);
				}
			}
		}
        /// <summary>
        /// Use this function to change the mnemonic of a tool strip,
        /// or toll strip menu item to a non reusable mnemonic
        /// </summary>
        /// <param name="metadata"></param>
        public void AutomaticallyAssignUniqueMnemonics(Metadata metadata)
		{
								
			IUniqueMnemonicsCapable component = metadata.ThisComponent as IUniqueMnemonicsCapable ; 
			if(component != null) // all the other components .
			{
				component.Label = ProcessUnReusableMnemonic(component.Label);
                return;
			}
            //otherwise, if the component is IMetadataContainable,
            //it assigns the mnemonics of the components it holds
			IMetadataContainable containerComponent = metadata.ThisComponent as IMetadataContainable;
			if(containerComponent != null)
			{
				containerComponent.AutomaticallyAssignUniqueMnemonics(this);
			}

		}
        /// <summary>
        /// Assigns the Unique mnemonics for strings
        /// </summary>
        /// <param name="menuStripItems"></param>
		private void ProcessMenuStripItemsMnemonics(ToolStripItemCollection menuStripItems)
		{
            foreach (ToolStripItem item in menuStripItems)
			{
                item.Text = ProcessUnReusableMnemonic(item.Text);

				// if this menu Item holds other menuSTripItems we recursively call
				// this function
                IMetadataContainable containerComponent = item as IMetadataContainable;
				if(containerComponent != null)
				{
					containerComponent.AutomaticallyAssignUniqueMnemonics(this);
				}
			}
		}

        /// <summary>
        /// Assigns the Unique mnemonics for strings
        /// </summary>
        /// <param name="toolStripItems"></param>
        private void ProcessToolStripItemsMnemonics(ToolStripItemCollection toolStripItems)
        {
            foreach (ToolStripItem item in toolStripItems)
            {
                if (item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText ||
                    item.DisplayStyle == ToolStripItemDisplayStyle.Text)
                {
                    
                        // if this menu Item holds other menuSTripItems we recursively call
                        // this function
                        IMetadataContainable containerComponent = item as IMetadataContainable;
                        if (containerComponent != null)
                        {
                            if (item is BrariVanToolStripSplitButton &&
                                !((BrariVanToolStripSplitButton)item).IsTextInDropDown())
                            {
                                item.Text = ProcessUnReusableMnemonic(item.Text);
                            }
                            containerComponent.AutomaticallyAssignUniqueMnemonics(this);
                        }
                        else
                        {
                            item.Text = ProcessUnReusableMnemonic(item.Text);
                        }
                    
                }
            }
        }
		/// <summary>
		/// Given a string which is to get a non-reusable mnemonic, 
		/// this function looks in the characters of the label and assigns one if it can
		/// and keeps track of the mnemonics in the UnreusableMnemonics
		/// </summary>
		/// <param name="labelText">The label text, may or may not already have a
		///						mnemonic assigned</param>
		/// <returns>labelText that now has a mnemonic assigned</returns>
        public string ProcessUnReusableMnemonic(string labelText)
		{
            if (labelText == null)
                return labelText;

            // Most preferred
			if(!CanMnemonicsBeAssignedTo(labelText))
			{
				if(labelText.Contains(MnemonicDesignator))
				{
					int indexAfterAmpersand = labelText.IndexOf(MnemonicDesignator) + 1;
					if(!UnreusableMnemonics.ContainsKey(labelText[indexAfterAmpersand]))
					{
						UnreusableMnemonics.Add(labelText[indexAfterAmpersand], 1);
					}
				}

				return labelText;
			}

			int bestMnemonicIndexSofar = -1;
			

			for(int i = 0; i < labelText.Length; i++)
			{

				if(!UnreusableMnemonics.ContainsKey(labelText[i]))
				{
					if(i == 0 && GetMnemonicWeight(labelText[i]) != MnemonicWeight.NotUsable) //i.e. it is the first character
					{
						
                        UnreusableMnemonics.Add(labelText[i], 1);
						labelText = MnemonicDesignator + labelText;
						return labelText;
					}
                    else if (GetMnemonicWeight(labelText[i]) != MnemonicWeight.NotUsable)
					{
						if(bestMnemonicIndexSofar == -1)
						{
							bestMnemonicIndexSofar = i;
						}
						else
						{
							if(labelText[i] != labelText[bestMnemonicIndexSofar])
							{
                                // evaluates the current best vs the possible
                                // based on weighting under the mnemonic rank
								if((GetMnemonicWeight(labelText[i])  != MnemonicWeight.NotUsable) 
									&& (GetMnemonicWeight(labelText[bestMnemonicIndexSofar]) < GetMnemonicWeight(labelText[i])))
								{
									bestMnemonicIndexSofar = i;
								}
							}
							
						}
					}
				}
			}
		
			labelText = SetMnemonicCharacter(bestMnemonicIndexSofar, labelText, UnreusableMnemonics);
			return labelText;
		}
        /// <summary>
        /// Scans the label text to see if there already exists a number mnemonic
        /// </summary>
        /// <param name="labelText"></param>
        /// <returns></returns>
        private int FindNumberMnemonic(string labelText)
        {
            return labelText.IndexOfAny(ArrayOfNumbers);
        }

        /// <summary>
        /// Given a string which is to get a reusable mnemonic, 
        /// this function looks in the characters of the label and assigns one if it can
        /// and keeps track of the mnemonics in the ReusableMnemonicsCounts
        /// </summary>
        /// <param name="labelText">The label text, may or may not already have a
        ///						mnemonic assigned</param>
        /// <returns>labelText that now has a mnemonic assigned</returns>
        private string ProcessReusableMnemonic(string labelText, IgnoreCaseCharDictionary unreusableMnemonics)
		{
            if (labelText == null)
                return labelText;

            // Most preferred
            if (!CanMnemonicsBeAssignedTo(labelText))
			{
				if(labelText.Contains(MnemonicDesignator))
				{
					int indexAfterAmpersand = labelText.IndexOf(MnemonicDesignator) + 1;
					if(!UnreusableMnemonics.ContainsKey(labelText[indexAfterAmpersand]))
					{
						if(!ReusableMnemonicsCounts.ContainsKey(labelText[indexAfterAmpersand]))
						{
							ReusableMnemonicsCounts.Add(labelText[indexAfterAmpersand], 1);
						}
						else
						{
                            ReusableMnemonicsCounts[labelText[indexAfterAmpersand]] = ReusableMnemonicsCounts[labelText[indexAfterAmpersand]]  + 1;
						}
     				}
				}

				return labelText;
			}

			int bestMnemonicIndexSofar = -1;



            //search for numbers first, those are the most preferred
            bestMnemonicIndexSofar = FindNumberMnemonic(labelText);
            if (bestMnemonicIndexSofar != -1 && unreusableMnemonics.ContainsKey(labelText[bestMnemonicIndexSofar]))
                bestMnemonicIndexSofar = -1;

            //search for first available charater
            if (bestMnemonicIndexSofar == -1)
            {
                for (int i = 0; i < labelText.Length; i++)
                {
                    // if this is not an unreusable mnemonic 
                    if (!unreusableMnemonics.ContainsKey(labelText[i]))
                    {
                        //stop the search when we found a number:
                        if (GetMnemonicWeight(labelText[i]) == MnemonicWeight.Number)
                        {
                            bestMnemonicIndexSofar = i;
                            break;
                        }
                        //if the first character is never assigned as a reusable mnemonic
                        // we want to choose the first character
                        else if ((!ReusableMnemonicsCounts.ContainsKey(labelText[i]) && i == 0 && GetMnemonicWeight(labelText[i]) != MnemonicWeight.NotUsable))
                        {
                            bestMnemonicIndexSofar = i;
                            break;
                        }
                        //otherise..
                        else
                        {
                            // if this is a valid mnemonic 
                            if (GetMnemonicWeight(labelText[i]) != MnemonicWeight.NotUsable)
                            {
                                //if this is the first one found set it, or if is is replacing the mnemonic 
                                // with a different char but of a higher weight, e.g lower to upper
                                // or upper cons to vowel
                                if (bestMnemonicIndexSofar == -1)
                                {
                                    bestMnemonicIndexSofar = i;
                                }
                                else if (labelText[i] != labelText[bestMnemonicIndexSofar])
                                {
                                    // find out the current usage of the best mnemonic sofar
                                    int usageOfBestMnemonicSofar =
                                        ReusableMnemonicsCounts.ContainsKey(labelText[bestMnemonicIndexSofar]) ?
                                            ReusableMnemonicsCounts[labelText[bestMnemonicIndexSofar]] :
                                            0;

                                    int usageOfCurrentMnemonic =
                                        ReusableMnemonicsCounts.ContainsKey(labelText[i]) ?
                                            ReusableMnemonicsCounts[labelText[i]] :
                                            0;

                                    if ((usageOfCurrentMnemonic < usageOfBestMnemonicSofar) ||
                                        (
                                            usageOfCurrentMnemonic == usageOfBestMnemonicSofar
                                            &&
                                            (GetMnemonicWeight(labelText[bestMnemonicIndexSofar]) < GetMnemonicWeight(labelText[i]))
                                        )
                                    )
                                    {

                                        bestMnemonicIndexSofar = i;
                                    }
                                    else
                                    {
                                        continue;
                                    }

                                }

                            }
                        }
                    }
                }

            }
			labelText= SetMnemonicCharacter(bestMnemonicIndexSofar, labelText, ReusableMnemonicsCounts);
			return labelText;
		}

		private string SetMnemonicCharacter(int bestMnemonicIndexSofar, string labelText, IgnoreCaseCharDictionary usedMnemonics)
		{
			if(bestMnemonicIndexSofar != -1)
			{
				if(usedMnemonics.ContainsKey(labelText[bestMnemonicIndexSofar]))
				{
					int val = usedMnemonics[labelText[bestMnemonicIndexSofar]];
					usedMnemonics[labelText[bestMnemonicIndexSofar]] = ++val;
				}
				else
				{
					usedMnemonics.Add(labelText[bestMnemonicIndexSofar], 1);
				}
				string oldString = labelText;
				labelText = oldString.Substring(0, bestMnemonicIndexSofar) + MnemonicDesignator + oldString.Substring(bestMnemonicIndexSofar, oldString.Length - bestMnemonicIndexSofar);
			}
			return labelText;
		}
		private bool CanMnemonicsBeAssignedTo(string labelText)
		{
            // can't asssign if text == null, text == "TechConsole.NoLabel" or already has "&"
            // and is anything but "&&"
            if (string.IsNullOrEmpty(labelText)
				|| 0 == string.Compare(NoLabel, labelText, true) 
				|| (labelText.Contains(MnemonicDesignator) &&   !labelText.Contains(MnemonicDesignatorEscape) )
				)
			{
                return false;
			}
			return true;
		}


        private MnemonicWeight GetMnemonicWeight(char mnemonic)
		{
            if (mnemonic >= 'A' && mnemonic <= 'Z')
            {
                return MnemonicWeight.CapitalizedLetter;
            }
            else if (mnemonic >= '0' && mnemonic <= '9')
            {
                return MnemonicWeight.Number;
            }
            else if (Vowels.Contains(new string(mnemonic, 1)))
            {
                return MnemonicWeight.LowerCaseVowel;
            }
            else if (mnemonic >= 'a' && mnemonic <= 'z')
            {
                return MnemonicWeight.LowerCaseConsonant;
            }
            else
				return MnemonicWeight.NotUsable;
		}
	#endregion
	}

    /// <summary>
    /// A case insensitive Dictionary class, used to track the mnemonics and it 's usage
    /// </summary>
    public class IgnoreCaseCharDictionary : System.Collections.Generic.Dictionary<char, int>
    {
        public new int this[char key]
        {
            get
            {
                return base[key];
            }

            set
            {
                string lower = new string(key, 1).ToLower();
                string upper = new string(key, 1).ToUpper();


                if (lower[0] == upper[0])
                    base[key] = value;
                else
                {
                    base[lower[0]] = value;
                    base[upper[0]] = value;

                }

            }
        }
        public IgnoreCaseCharDictionary():base()
        {
        }

        public IgnoreCaseCharDictionary(int numberOfItems)
            : base(numberOfItems * 2)
        {
        }

        public new void Add(char key, int charCount)
        {

            string lower = new string(key, 1).ToLower();
            string upper = new string(key, 1).ToUpper();


            if (lower[0] == upper[0])
                base.Add(key, charCount);
            else
            {
                base.Add(lower[0], charCount);
                base.Add(upper[0], charCount);

            }
        }
    }
}
