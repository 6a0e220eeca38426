using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// Provides static interface to load dropdown list of LANNOTRA 7k,87K, and I-7000 series modules.
    /// the modules in all the lists are sorted.
    /// </summary>
    public static class IOList
    {
        /// <summary>
        /// Load the list of I-7k modules.
        /// </summary>
        /// <returns>The List of I-7K modules</returns>
        public static List<string> Load7KList()
        {
             // Models are added in no particular order, and the later entries are out of sequence
             // on purpose. The Sort call below puts the whole list in order before it is returned.
             List<String> li =new List<string>();
             li.Add("7002");
             li.Add("7005");
             li.Add("7011");
             li.Add("7011D");
             li.Add("7011P");
             li.Add("7011PD");
             li.Add("7012");
             li.Add("7012D");
             li.Add("7012F");
             li.Add("7012FD");
             li.Add("7013");
             li.Add("7013D");
             li.Add("7013P");
             li.Add("7013PD");
             li.Add("7015");
             li.Add("7015P");
             li.Add("7017");
             li.Add("7017A5");
             li.Add("7017C");
             li.Add("7017F");
             li.Add("7017FC");
             li.Add("7017HL");
             li.Add("7017R");
             li.Add("7017RC");
             li.Add("7017Z");
             li.Add("7018");
             li.Add("7018BL");
             li.Add("7018P");
             li.Add("7018R");
             li.Add("7018Z");
             li.Add("7019");
             li.Add("7019R");
             li.Add("7019Z");
             li.Add("7021");
             li.Add("7022");
             li.Add("7024");
             li.Add("7024R");
             li.Add("7033");
             li.Add("7033D");
             li.Add("7041");
             li.Add("7041D");
             li.Add("7042");
             li.Add("7042D");
             li.Add("7043");
             li.Add("7043D");
             li.Add("7044");
             li.Add("7044D");
             li.Add("7045");
             li.Add("7045D");
             li.Add("7050");
             li.Add("7050A");
             li.Add("7050AD");
             li.Add("7050D");
             li.Add("7051");
             li.Add("7051D");
             li.Add("7052");
             li.Add("7052D");
             li.Add("7053");
             li.Add("7053D");
             li.Add("7055");
             li.Add("7055D");
             li.Add("7058");
             li.Add("7058D");
             li.Add("7059");
             li.Add("7059D");
             li.Add("7060");
             li.Add("7060D");
             li.Add("7061");
             li.Add("7061D");
             li.Add("7063");
             li.Add("7063A");
             li.Add("7063AD");
             li.Add("7063B");
             li.Add("7063BD");
             li.Add("7063D");
             li.Add("7065");
             li.Add("7065A");
             li.Add("7065AD");
             li.Add("7065B");
             li.Add("7065BD");
             li.Add("7065D");
             li.Add("7066");
             li.Add("7066D");
             li.Add("7067");
             li.Add("7067D");
             // "7080", "7088" and "7083" are added out of order here. They end up between "7067D"
             // and "7084" only because of the final sort.
             li.Add("7080");
             li.Add("7088");
             li.Add("7083");
             li.Add("7083B");
             li.Add("7083BD");
             li.Add("7083D");
             li.Add("7016");
             li.Add("7021P");
             li.Add("7021A");
             li.Add("7084");
             li.Add("7026");
             // return a sorted list
             li.Sort();
             // A new list is built on every call, so callers can add or remove items without
             // affecting later calls.
             return li;
        }

        /// <summary>
        /// Load the list of 87k modules
        /// </summary>
        /// <returns> List of 87k modules as a List of string</returns>
        public static List<string> Load87KList()
        {
            // The trailing entries such as "87028C" and "87002" break the order. The final Sort
            // restores it, so keep the sort if entries are appended anywhere.
            List<String> li = new List<string>();
            li.Add("87005");
            li.Add("87013");
            li.Add("87015");
            li.Add("87015P");
            li.Add("87016");
            li.Add("87017");
            li.Add("87017A5");
            li.Add("87017D");
            li.Add("87017E5");
            li.Add("87017ML");
            li.Add("87017R");
            li.Add("87017RC");
            li.Add("87017Z");
            li.Add("87018");
            li.Add("87018P");
            li.Add("87018R");
            li.Add("87018Z");
            li.Add("87019");
            li.Add("87019R");
            li.Add("87019Z");
            li.Add("87022");
            li.Add("87024");
            li.Add("87024D");
            li.Add("87026");
            li.Add("87026P");
            li.Add("87028U");
            li.Add("87040");
            li.Add("87041");
            li.Add("87042");
            li.Add("87046");
            li.Add("87046W");
            li.Add("87051");
            li.Add("87052");
            li.Add("87053");
            li.Add("87053A5");
            li.Add("87053E5");
            li.Add("87053ML");
            li.Add("87054");
            li.Add("87055");
            li.Add("87057");
            li.Add("87058");
            li.Add("87059");
            li.Add("87061");
            li.Add("87063");
            li.Add("87064");
            li.Add("87065");
            li.Add("87066");
            li.Add("87068");
            li.Add("87069");
            li.Add("87082");
            li.Add("87084");
            li.Add("87088");
            li.Add("87089");
            li.Add("87211");
            li.Add("87028C");
            li.Add("87024C");
            li.Add("87024U");
            // After sorting, "87002" becomes the first item in the list.
            li.Add("87002");
            // return a sorted list
            li.Sort();
            return li;
        }
        /// <summary>
        /// Load the list of tM modules
        /// </summary>
        /// <returns>List of tM modules as a List</returns>
        public static List<string> LoadtMList()
        {
            // tM names mix letters and digits. List.Sort uses the default culture string comparer,
            // so "tAD4P2C2" sorts before "tAD5" by character, not by numeric value.
            List<String> li = new List<string>();
            li.Add("tTH8");
            li.Add("tAD5");
            li.Add("tC8");
            li.Add("tR5");
            li.Add("tAD4P2C2");
            li.Add("tAD8");
            li.Add("tAD5C");
            li.Add("tAD8C");
            li.Add("tDA1P1R1");
            li.Add("tP3R3");
            li.Add("tP8");
            li.Add("tP4C4");
            li.Add("tP4A4");
            li.Add("tP2R2");
            li.Add("tP2POR2");
            li.Add("tP3POR3");
            // return a sorted list
            li.Sort();
            return li;
        }

        /// <summary>
        /// Load the list of Other modules
        /// </summary>
        /// <returns>List of Other modules as a List</returns>
        public static List<string> LoadOthers() 
        { 
            // Always returns an empty list, never null, so callers can bind it without a null
            // check.
            List<string> li = new List<string>();
            return li;
        }

    }
}
