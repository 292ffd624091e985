/*
 * Writes a sum of money in Estonian words: the krooni in words and the cents as two digits.
 * RahaSumma splits the rounded sum into millions, thousands and the last three digits, and sajani
 * spells out each group under a thousand.
 */
using System;

namespace summasonadega
{
    /// <summary>
    /// Rahasumma sõnadega: kroonid sõnadega, sendid kahe numbrina,
    /// näiteks 118 annab "ükssada kaheksateist krooni 00 senti".
    /// </summary>
    public class raha
    {
        private static readonly string[] ühelised = { "", "üks", "kaks", "kolm", "neli", "viis", "kuus", "seitse", "kaheksa", "üheksa" };

        public string RahaSumma(double summa)
        {
            // Works in whole cents, rounding halves away from zero: 0.5 gives 50 cents and 0
            // krooni, so the text is "null krooni 50 senti".
            long sendid = (long)Math.Round(summa * 100, MidpointRounding.AwayFromZero);
            long kroonid = sendid / 100;
            long miljonid = kroonid / 1000000;
            long tuhanded = kroonid / 1000 % 1000;
            string sõnad = kroonid == 0 ? "null" : "";
            if (miljonid > 0)
            {
                // One million takes the singular: 1234567 gives "üks miljon kakssada kolmkümmend
                // neli tuhat viissada kuuskümmend seitse krooni 00 senti".
                sõnad += sajani(miljonid) + (miljonid == 1 ? " miljon " : " miljonit ");
            }
            if (tuhanded > 0)
            {
                sõnad += sajani(tuhanded) + " tuhat ";
            }
            sõnad += sajani(kroonid % 1000);
            return sõnad.Trim() + " krooni " + (sendid % 100).ToString("00") + " senti";
        }

        // Arv 0..999 sõnadega; 0 annab tühja teksti.
        private string sajani(long arv)
        {
            string tulemus = "";
            long kahekohaline = arv % 100;
            if (arv >= 100)
            {
                tulemus = ühelised[arv / 100] + "sada ";
            }
            if (kahekohaline >= 20)
            {
                // For 20 to 99 the tens word is built from the ones word; a round ten leaves a
                // trailing blank that Trim removes, so 40 gives "nelikümmend".
                tulemus += ühelised[kahekohaline / 10] + "kümmend " + ühelised[kahekohaline % 10];
            }
            else if (kahekohaline > 10)
            {
                // 11 to 19 add "teist" to the ones word: 18 gives "kaheksateist".
                tulemus += ühelised[kahekohaline % 10] + "teist";
            }
            else if (kahekohaline == 10)
            {
                tulemus += "kümme";
            }
            else
            {
                tulemus += ühelised[kahekohaline];
            }
            return tulemus.Trim();
        }
    }
}
