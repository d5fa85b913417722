<%@ WebService Language="C#" CodeBehind="Service1.asmx.cs" Class="NETSanea.Service1" %>
