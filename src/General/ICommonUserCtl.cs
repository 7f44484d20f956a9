/*
 * Contract for controls that hold a reference number and date.
 */
using System;

namespace ZenroTo.General
{
    public interface ICommonUserCtl
    {
       string Ref_No { get; set; }
       DateTime Ref_Date { get; set; }
       void GetRefNo(ref string RefNo, ref string RefDate);
    }
}
