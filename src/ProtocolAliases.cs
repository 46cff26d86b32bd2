// USymbol, USymbolMolderDlg and USymbolMolderSelectList name these protocol enums without importing Protocol.
global using eSymbolPanel = Protocol.eSymbolPanel;
global using eSymbolSlot = Protocol.eSymbolSlot;
