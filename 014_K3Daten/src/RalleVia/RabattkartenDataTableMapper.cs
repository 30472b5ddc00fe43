/*
 * Holds a name string and a decimal value as a plain mutable pair, unvalidated, defaulting to null
 * and zero.
 */
using System;

namespace RalleVia
{
    public class rabattkartenDataTableMapper
    {
        private String rabattkartenname;

        public string Rabattkartenname
        {
            get { return rabattkartenname; }
            set { rabattkartenname = value; }
        }
        private decimal value1;

        public decimal Value
        {
            get { return value1; }
            // Here value is the incoming assigned decimal, stored in value1.
            set { value1 = value; }
        }

    }
}
