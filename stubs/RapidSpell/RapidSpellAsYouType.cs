// Stand-in for Keyoti.RapidSpell.RapidSpellAsYouType, the component that spell checks text boxes
// as the user types. It keeps the text components it is given and checks them with
// RapidSpellChecker; no underlining or suggestion menu is drawn.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Keyoti.RapidSpell.Options;

namespace Keyoti.RapidSpell
{
    /// <summary>
    /// Keeps each text box or text component once, in the order added, and ignores null.
    /// TextBoxBase and TextComponent read back only the first one added, and only if it is of that
    /// kind. Their setters add rather than replace. The option properties are only stored, and
    /// nothing in this class reads them.
    /// </summary>
    public class RapidSpellAsYouType : Component
    {
        private readonly List<object> m_textComponents = new List<object>();
        private RapidSpellChecker m_checker;

        public RapidSpellAsYouType() { }

        public RapidSpellAsYouType(IContainer container) : this()
        {
            container?.Add(this);
        }

        public RapidSpellChecker RapidSpellChecker => m_checker ??= new RapidSpellChecker(this);

        /// <summary>
        /// Text boxes and components checked by this component.
        /// </summary>
        public IReadOnlyList<object> TextComponents => m_textComponents;

        public void AddTextBoxBase(TextBoxBase textBox)
        {
            if (textBox != null && !m_textComponents.Contains(textBox)) m_textComponents.Add(textBox);
        }

        public void AddTextComponent(ISpellCheckableTextComponent textComponent)
        {
            if (textComponent != null && !m_textComponents.Contains(textComponent)) m_textComponents.Add(textComponent);
        }

        public TextBoxBase TextBoxBase
        {
            get => m_textComponents.Count > 0 ? m_textComponents[0] as TextBoxBase : null;
            set { if (value != null) AddTextBoxBase(value); }
        }

        public ISpellCheckableTextComponent TextComponent
        {
            get => m_textComponents.Count > 0 ? m_textComponents[0] as ISpellCheckableTextComponent : null;
            set { if (value != null) AddTextComponent(value); }
        }

        public string AddMenuText { get; set; } = "Add";
        public string IgnoreMenuText { get; set; } = "Ignore";
        public string IgnoreAllMenuText { get; set; } = "Ignore All";
        public string RemoveDuplicateWordText { get; set; } = "Remove duplicate word";
        public bool AllowAnyCase { get; set; }
        public bool AllowMixedCase { get; set; }
        public bool AutoCorrectEnabled { get; set; }
        public bool CheckAsYouType { get; set; } = true;
        public bool CheckCompoundWords { get; set; }
        public bool CheckDisabledTextBoxes { get; set; }
        public bool CheckReadOnlyTextBoxes { get; set; }
        public int ConsiderationRange { get; set; } = 500;
        public bool ContextMenuStripEnabled { get; set; } = true;
        public string DictFilePath { get; set; }
        public string UserDictionaryFile { get; set; }
        public bool FindCapitalizedSuggestions { get; set; }
        public LanguageType GUILanguage { get; set; }
        public LanguageType LanguageParser { get; set; }
        public bool IgnoreCapitalizedWords { get; set; }
        public bool IgnoreInEnglishLowerCaseI { get; set; }
        public bool IgnoreIncorrectSentenceCapitalization { get; set; }
        public bool IgnoreURLsAndEmailAddresses { get; set; } = true;
        public bool IgnoreWordsWithDigits { get; set; } = true;
        public bool IgnoreXML { get; set; }
        public bool IncludeUserDictionaryInSuggestions { get; set; }
        public bool LookIntoHyphenatedText { get; set; }
        public bool OptionsEnabled { get; set; }
        public string OptionsFileName { get; set; }
        public UserOptions.StorageType OptionsStorageLocation { get; set; }
        public bool SeparateHyphenWords { get; set; }
        public bool ShowAddMenuOption { get; set; } = true;
        public bool ShowCutCopyPasteMenuOnTextBoxBase { get; set; } = true;
        public bool ShowSuggestionsContextMenu { get; set; } = true;
        public bool ShowSuggestionsWhenTextIsSelected { get; set; }
        public bool SuggestSplitWords { get; set; }
        public SuggestionsMethodType SuggestionsMethod { get; set; }
        public Color UnderlineColor { get; set; } = Color.Red;
        public UnderlineStyle UnderlineStyle { get; set; }
        public bool UpdateAllTextBoxes { get; set; }
        public bool V2Parser { get; set; }
        public bool WarnDuplicates { get; set; }
    }
}
