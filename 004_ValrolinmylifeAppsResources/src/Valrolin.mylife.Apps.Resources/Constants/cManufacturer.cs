/*
 * Fixed manufacturer contact text as instance properties; Address joins its two lines with
 * Environment.NewLine, so the line break differs by platform.
 */
using System;

namespace Valrolin.mylife.Apps.Resources.Constants
{
    public class cManufacturer
    {
        public string ManufacturedFor => "Example Health AG";
        public string Manufacturer => "Example Software GmbH & Co. KG";
        public string Address => "Beispielstraße 1" + Environment.NewLine + "12345 Beispielstadt";
        public string Country => "Deutschland";
        public string Email => "info@vendor.example";
        public string Website => "www.vendor.example";
    }
}
