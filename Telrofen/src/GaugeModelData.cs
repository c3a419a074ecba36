/*
 * Holds parameter sets for seven gauge model groups. Each group has an array of doubles, an array
 * of strings, an array of bools and three double values, and two more values plus a tab index are
 * held once for all groups. The class has no logic: its arrays stay null until assigned, and
 * nothing here keeps the three arrays of a group the same length.
 */
namespace Telrofen
{
    public class GaugeModelData
    {
        #region Параметры относительной погрешности, СКО

        /// <summary>
        /// Callers that read one group's three arrays by a shared index must keep their lengths
        /// equal themselves.
        /// </summary>
        public double[] Mp600Values { get; set; }
        public string[] MP600_names { get; set; }
        public bool[] MP600_check { get; set; }
        public double MP600_IPS_area { get; set; }
        public double Mp600IpsKd { get; set; }
        public double Mp600Tkrl { get; set; }

        public double[] Mp60Values { get; set; }
        public string[] MP60_names { get; set; }
        public bool[] MP60_check { get; set; }
        public double MP60_IPS_area { get; set; }
        public double Mp60IpsKd { get; set; }
        public double Mp60Tkrl { get; set; }

        public double[] Mp1000Values { get; set; }
        public string[] MP1000_names { get; set; }
        public bool[] MP1000_check { get; set; }
        public double MP1000_IPS_area { get; set; }
        public double Mp1000IpsKd { get; set; }
        public double Mp1000Tkrl { get; set; }

        public double[] Mgp05Values { get; set; }
        public string[] MGP05_names { get; set; }
        public bool[] MGP05_check { get; set; }
        public double MGP05_IPS_area { get; set; }
        public double Mgp05IpsKd { get; set; }
        public double Mgp05Tkrl { get; set; }

        public double[] Mgp4Values { get; set; }
        public string[] MGP4_names { get; set; }
        public bool[] MGP4_check { get; set; }
        public double MGP4_IPS_area { get; set; }
        public double Mgp4IpsKd { get; set; }
        public double Mgp4Tkrl { get; set; }

        public double[] MgpvValues { get; set; }
        public string[] MGPV_names { get; set; }
        public bool[] MGPV_check { get; set; }
        public double MGPV_IPS_area { get; set; }
        public double MgpvIpsKd { get; set; }
        public double MgpvTkrl { get; set; }

        public double[] Mp2500Values { get; set; }
        public string[] MP2500_names { get; set; }
        public bool[] MP2500_check { get; set; }
        public double MP2500_IPS_area { get; set; }
        public double Mp2500IpsKd { get; set; }
        public double Mp2500Tkrl { get; set; }

        /// <summary>
        /// These two values are single properties rather than one per model, so one setting serves
        /// all seven groups.
        /// </summary>
        public double temperature { get; set; }
        public double AccelerationFreeFail { get; set; }
        #endregion

        /// <summary>
        /// Like every numeric property here, this is 0 until set.
        /// </summary>
        public int TabIndex { get; set; }
    }

}
