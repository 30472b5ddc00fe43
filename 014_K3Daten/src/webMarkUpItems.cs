/*
 * Supplies a fixed catalogue of bracket markup tags (button, readmore, accordion, column-width and
 * heading tags) as one static list shared by all callers. The list is filled on the first read of
 * markUpItems, and the same instance is returned on every later read.
 */
using System.Collections.Generic;

namespace K3Daten
{
    public class webMarkUpItems
    {
        /// <summary>
        /// Shared across the process and never replaced, so every caller gets the same mutable
        /// list.
        /// </summary>
        static List<string> _markup = new List<string>();
        public static List<string> markUpItems
        {
            get 
            {
                // Fills the list only when it is empty. A caller that clears it causes a refill on
                // the next read, while one that adds an item before the first read keeps the 47
                // defaults from ever loading.
                if(_markup.Count ==0  ) setValues();
                    return _markup;
            }
        
        }



        /// <summary>
        /// Adds 47 tags in a fixed order. Opening variants combine optional cssclass, text and link
        /// attributes separated by "|". Each tag family has one plain closing tag, such as
        /// [/button], shared by all its variants. A second call would append duplicates.
        /// </summary>
        static void setValues()
        {
           
            _markup.Add("[button|self=\"true\"]");
            _markup.Add("[/button]");
            _markup.Add("[button|cssclass=\"classname\"|self=\"true\"]");
            _markup.Add("[button|cssclass=\"classname\"|text=\"text\"|self=\"true\"]");
            _markup.Add("[button|text=\"text\"|self=\"true\"]");
            _markup.Add("[button|self=\"true\"|link=\"link\"]");
            _markup.Add("[button|cssclass=\"classname\"|self=\"true\"|link=\"link\"]");
            _markup.Add("[button|cssclass=\"classname\"|text=\"text\"|self=\"true\"|link=\"link\"]");
            _markup.Add("[button|text=\"text\"|self=\"true\"|link=\"link\"]");
            _markup.Add("[readmore]");
            _markup.Add("[/readmore]");
            _markup.Add("[readmore|cssclass=\"classname\"]");
            _markup.Add("[readmore|cssclass=\"classname\"|text=\"text\"]");
            _markup.Add("[readmore|text=\"text\"]");
            _markup.Add("[accordion]");
              _markup.Add("[/accordion]");
            _markup.Add("[accelement]");
            _markup.Add("[/accelement]");
            _markup.Add("[accelement|cssclass=\"classname\"]");
            _markup.Add("[accelement|cssclass=\"classname\"|text=\"text\"]");
            _markup.Add("[accelement|text=\"text\"]");
            _markup.Add("[tableToDiv]");
            _markup.Add("[/tableToDiv]");
            _markup.Add("[one_fourth]");
            _markup.Add("[/one_fourth]");
            _markup.Add("[one_fourth_last]");
            _markup.Add("[/one_fourth_last]");
            _markup.Add("[three_fourth_last]");
            _markup.Add("[/three_fourth_last]");
            _markup.Add("[one_third]");
            _markup.Add("[/one_third]");
            _markup.Add("[one_third_last]");
            _markup.Add("[/one_third_last]");
           
            _markup.Add("[two_third]");
            _markup.Add("[/two_third]");
            _markup.Add("[one_half]");
            _markup.Add("[/one_half]");
            _markup.Add("[one_half_last]");
            _markup.Add("[/one_half_last]");
            _markup.Add("[tableDoNotConvert]");
            _markup.Add("[/tableDoNotConvert]");
            _markup.Add("[h1]");
            _markup.Add("[/h1]");
            _markup.Add("[h2]");
            _markup.Add("[/h2]");
            _markup.Add("[h3]");
            _markup.Add("[/h3]");



        }

    }
}
