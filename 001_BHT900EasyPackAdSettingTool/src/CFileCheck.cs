/*
 * Plain containers for error flags and line numbers. CommonError and ParamError hold only fields,
 * and WorkError also holds its own list of ParamError records next to its tag line and flags.
 */
using System.Collections.Generic;

namespace BHT_900_Easy_Pack_Ad_Setting_Tool
{
    class CommonError
    {
        public int m_iTagLine;
        public int m_iSetLine;
        public bool m_bNonTag;
        public bool m_bNonSetValue;
		public bool m_bRange;
        public bool m_bCount;
   }
    class ParamError
    {
        public int     m_iSetLine;
        public bool    m_bKind;
        public bool    m_bName;
		public bool    m_bFile;
        public bool    m_bRange;
        public bool    m_bCount;
        public bool    m_bBarcode;
     }
    class WorkError
    {
        /// <summary>
        /// The list is created with each WorkError, so entries can be added straight away without a
        /// null check.
        /// </summary>
        public List<ParamError> m_lParamError = new List<ParamError>();
        public int     m_iTagLine;
		public bool    m_bNonTag;
        public bool    m_bNonSetValue;
        public bool    m_bWorkNum;
        public bool    m_bOverDataItemNum;
        public bool    m_bOverHeaderItemNum;
        public bool    m_bNonData;
     }
}
