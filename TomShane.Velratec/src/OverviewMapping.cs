/*
 * Empty marker attributes: four subclasses naming sum, average, maximum and minimum share the
 * OverviewAttribute base.
 */
using System;

namespace TomShane.Velratec
{
    class OverviewAttribute : Attribute
    {
    }

    class OverviewSumAttribute : OverviewAttribute
    {
    }

    class OverviewAvgAttribute : OverviewAttribute
    {
    }

    class OverviewMaxAttribute : OverviewAttribute
    {
    }

    class OverviewMinAttribute : OverviewAttribute
    {
    }
}
