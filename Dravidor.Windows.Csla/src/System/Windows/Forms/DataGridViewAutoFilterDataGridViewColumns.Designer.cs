using System;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class DataGridViewAutoFilterDoubleColumn : DataGridViewAutoFilterColumn<double>
    {
        public DataGridViewAutoFilterDoubleColumn()
            : base()
        { }
    }

    public class DataGridViewAutoFilterNullableDoubleColumn : DataGridViewAutoFilterColumn<Nullable<double>>
    {
        public DataGridViewAutoFilterNullableDoubleColumn()
            : base()
        { }
    }

    public class DataGridViewAutoFilterIntegerColumn : DataGridViewAutoFilterColumn<int>
    {
        public DataGridViewAutoFilterIntegerColumn()
            : base()
        { }
    }

    public class DataGridViewAutoFilterNullableIntegerColumn : DataGridViewAutoFilterColumn<Nullable<int>>
    {
        public DataGridViewAutoFilterNullableIntegerColumn()
            : base()
        { }
    }

    public class DataGridViewAutoFilterStringColumn : DataGridViewAutoFilterColumn<string>
    {
        public DataGridViewAutoFilterStringColumn()
            : base()
        { }
    }
}
