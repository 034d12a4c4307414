<?xml version="1.0" encoding="utf-8"?>
<!-- The drive page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Drive</title></head>
      <body>
        <h1>Drive</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          <input type="submit" name="EnableDrive" value="Enable" />
          <input type="submit" name="DisableDrive" value="Disable" />
          <input type="submit" name="AllStop" value="All stop" />
        </form>
        <form method="post">
          Name <input type="text" name="Name" value="{*[local-name()='Name']}" />
          Left power <input type="text" name="LeftPower" value="{*[local-name()='LeftWheelPower']}" />
          Right power <input type="text" name="RightPower" value="{*[local-name()='RightWheelPower']}" />
          <input type="submit" name="CustomPower" value="Set power" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
