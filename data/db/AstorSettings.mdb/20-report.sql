-- Report defaults.
INSERT INTO [Defaults] VALUES ('C0_BOMSuppressLastZeros', '1'), ('C300_TypeExtern', 'PL %x'), ('C0_BoltAssemblyExpression', '%IQuantity x %IName %ILength'), ('C0_DSTVDrawingNo', '1'), ('C40_MainpartMarkSeparator', '-');
